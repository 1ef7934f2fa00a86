using UnityEngine;

/// <summary>
/// Fades the alpha of the material's _Color with the height of com.
/// </summary>
public class FogController : MonoBehaviour {

	// 함선의 실루엣에 따라 안개 수치를 변경시킨다,
	// 밝을때 수치가 0이고 어두울때 수치가 1이다.
	// 안개는 함선의 높이에 따라 변하기 때문에 시점에 따른,,,어쩌고.. 뽀샤시의 수치는 결정하기 힘들다.
	// 그래서 아예 함선의 높이에 때라서 실루엣의 알파값을 자연스럽게 변하게 한다.

	public	float		fogMinHeight			= 0f;	// 안개의 자연스러운 개기기 시작 높이
	public	float		fogMaxHeight			= 10f;	// 안개가 최대의 알파 높이
	public	Transform	com						= null;

	Material			mat						= null;	// 활성화 되었을때 한번만 갱신하면 될 것 같다.

	/// <summary>
	/// OnEnable runs after Awake, so mat is already set. Alpha returns to 1 until the next Update.
	/// </summary>
	void OnEnable()
	{
		Color	temp= mat.GetColor("_Color");
		temp.a = 1;
		mat.SetColor("_Color", temp);
	}

	void Awake()
	{
		mat = GetComponent<Renderer>().material;
	}

	// Update is called once per frame
	void Update() {

		// alpha = clamp01((y - fogMinHeight) / (fogMaxHeight - fogMinHeight)). With 0 and 10, y =
		// 5 gives 0.5, y = -2 gives 0 and y = 15 gives 1. The two heights must differ.
		float	diffHeight	= com.position.y - fogMinHeight;
		float	alphaAmount = Mathf.Max(Mathf.Min(diffHeight / (fogMaxHeight - fogMinHeight), 1f), 0f);
		Color temp = mat.GetColor("_Color");
		temp.a = alphaAmount;
		mat.SetColor("_Color", temp);
	}

}
