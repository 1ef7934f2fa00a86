using UnityEngine;

public class TestShipFlagController : MonoBehaviour {
	public GameObject   showFlagObject;
	public GameObject   hideFlagObject;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// After each call exactly one of the two objects is active. Both fields must be assigned.
	/// </summary>
	public void ShowFlagObject(bool bShowFlag)
	{
		if( bShowFlag )
		{
			showFlagObject.SetActive(true);
			hideFlagObject.SetActive(false);;
		}
		else
		{
			showFlagObject.SetActive(false);
			hideFlagObject.SetActive(true);
		}
	}
}
