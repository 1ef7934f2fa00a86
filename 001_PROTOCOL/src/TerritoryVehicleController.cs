using UnityEngine;

/// <summary>
/// A vehicle standing in the territory: its kind and the model taken from the recycler for it.
/// ReleaseToPool gives the model back.
/// </summary>
public class TerritoryVehicleController : MonoBehaviour
{
	public int Kind;
	public GameObject recyclerObject;

	public void ReleaseToPool()
	{
		if (recyclerObject != null)
		{
			RecycleManager.Instance.ReleaseInstance(Kind, recyclerObject);
			recyclerObject = null;
		}
	}
}
