using UnityEngine;

/// <summary>
/// The decorations of a territory building that show whether it is at work: the action decoration
/// while a work runs (training, building), the normal one otherwise. Only one of the two shows.
/// </summary>
public class BuildingStateDeco : MonoBehaviour
{
	public GameObject normalDeco;
	public GameObject actionDeco;

	public void SetNormalStateDeco()
	{
		SetState(false);
	}

	public void SetActionStateDeco()
	{
		SetState(true);
	}

	private void SetState(bool action)
	{
		if (normalDeco != null)
			normalDeco.SetActive(!action);
		if (actionDeco != null)
			actionDeco.SetActive(action);
	}
}
