/*
 * Holds back opening a UIForm until the other open forms allow it. Begin stores the form and
 * starts a coroutine on UIFormManager. Open opens the form only when every currently open form
 * carries an Ignore condition.
 */
using UnityEngine;

public class DlgOpenCondition : MonoBehaviour
{
	public enum TYPE
	{
		Ignore,
		ClosedAll, // 다른 모든 창들이 닫혀있어야함
	}

	[SerializeField]
	TYPE _type;
	public TYPE Type { get { return _type; } }

	UIForm _dlg = null;
	bool _update = false;
	/// <summary>
	/// _update turns repeat Begin calls into no-ops until Open succeeds and clears it.
	/// </summary>
	public void Begin(UIForm i_dlg)
	{
		if(_update)
		{
			return;
		}
		_dlg = i_dlg;
		UIFormManager.Instance.StartCoroutine("DlgOpenConditionUpdate", this);
		_update = true;
	}

	/// <summary>
	/// An open form with no DlgOpenCondition blocks opening too. An empty open list lets the form
	/// open at once.
	/// </summary>
	public bool Open()
	{
		// 다른 조건을 체크한다
		UIForm [] openList = UIFormManager.Instance.GetOpenList();
		bool open=true;
		for(int i=0; i<openList.Length; ++i)
		{
			DlgOpenCondition	condition = openList[i].GetComponent<DlgOpenCondition>();
			if(condition != null && condition.Type == TYPE.Ignore)
			{
				continue;
			}
			open = false;
			break;
		}
		if(open == false)
		{
			return false;
		}
		_dlg.Open();
		_update = false;
		return true;
	}
}
