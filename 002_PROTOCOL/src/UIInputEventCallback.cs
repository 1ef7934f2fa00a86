using UnityEngine;

/// <summary>
/// The scene's hub for input on the UI: the scroll views report a drag of their content to it
/// (UIScrollViewND, once a touch has moved 10 units), and it hands the dragged object on to
/// whoever listens (onDrag).
/// </summary>
public class UIInputEventCallback : MonoBehaviour
{
	public static UIInputEventCallback Instance { get; private set; }

	public delegate void ObjectDelegate(GameObject go);

	public ObjectDelegate onDrag;

	void Awake()
	{
		Instance = this;
	}

	void OnDestroy()
	{
		if (Instance == this)
			Instance = null;
	}

	public void OnDrag(GameObject go)
	{
		if (onDrag != null)
			onDrag(go);
	}
}
