/*
 * Shows one aircraft object as a child of this plate and copies the texture of its shadow mesh
 * onto the separate ShadowPlane renderer. AddSquadron clears the previous aircraft first.
 * SquadronName, taken from the added object's name, is how the child is found again.
 */
using UnityEngine;

// 변화하는 AC_plate1, AC_plate 2
// 항공기 부대를 부대원장에서 무작위로 하나를 가져와서 표시한다.
public class TerritoryAirPlate : MonoBehaviour 
{
	//==========================//
	public GameObject ShadowPlane { get; set; }
	public int Index { get; set; }
	public string SquadronName { get; private set; }
	//==========================//

	public void Clear()
	{
		DestroySquadron();
	}

    public void AddSquadron(GameObject go)
	{
		DestroySquadron();
		
		NGUITools.AddChild(gameObject, go);
		SquadronName = go.transform.name;

		SetShadowTexture();
	}

	private void SetShadowTexture()
	{
		Transform tf = gameObject.transform.Find(SquadronName);
		if (tf == null) 
		{
			return;
		}

		// The source is chosen by Index, so Index 2 gives ".../AirCraft_02/Shadow_Plane". Any
		// lookup that fails leaves the ShadowPlane renderer unchanged.
		string path = "AirCraft_Root/H_AirCraft_Anikey/AirCraft_" + Index.ToString("d2") + "/Shadow_Plane";
		Transform targetTF = tf.Find(path);
		if ( targetTF == null)
		{
			return;
		}

		MeshRenderer mr = targetTF.GetComponent<MeshRenderer>();
		if ( mr == null )
		{
			return;
		}

		MeshRenderer dstMr = ShadowPlane.GetComponent<MeshRenderer>();
		if ( dstMr == null )
		{
			return;
		}

		dstMr.material.mainTexture = mr.material.mainTexture;
		dstMr.enabled = true;
	}

	public void DestroySquadron()
	{
		if (ShadowPlane != null) 
		{
			MeshRenderer mr = ShadowPlane.GetComponent<MeshRenderer>();
			if ( mr != null )
			{
				mr.enabled = false;
			}
		}

		// SquadronName is cleared only when the child is found, so a failed lookup is tried again
		// on the next call.
		if (SquadronName != null && SquadronName.Length > 0) 
		{
            Transform tf = gameObject.transform.Find(SquadronName);
            if ( tf != null )
            {
				Destroy (tf.gameObject);
				SquadronName = null;
			}
		}
	}
}
