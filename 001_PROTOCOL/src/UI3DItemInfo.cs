using UnityEngine;

/// <summary>
/// 3D아이템 id 정보
/// </summary>
public class UI3DItemInfo : MonoBehaviour {
	#region ### 변수 선언부 ###
	int _ItemIndex = 0;
	public int	ItemIndex {
		get	{
			return _ItemIndex;
		}
	}
	int _kind = 0;
	public int	Kind {
		get	{
			return _kind;
		}
	}
	#endregion
	
	#region ### Unity 함수 ###
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	#endregion

	#region ### 멤버 함수,...  ###
	/// <summary>
	/// Stores the index only; nothing here checks it against the controller's list.
	/// </summary>
	public void Set3DItemInfo( int index ) {
		_ItemIndex = index;
	}
	#endregion
}
