/*
 * Manages a territory object's two animated aircraft plates. InitAnimObjects attaches a
 * TerritoryAirPlate to each plate it finds and registers it by index. ChangeAirObject puts a
 * random valid squadron's pooled aircraft on a plate, and ActivateAirObject shows or hides a plate
 * from an AnimationEvent. Both act only while the main stage is "TerritoryStage", and both find
 * plates only through the dictionary that InitAnimObjects fills.
 */
using UnityEngine;
using System.Collections.Generic;

public class TerritoryObjectAnimContoroller : MonoBehaviour {
	
	private Dictionary<int, TerritoryAirPlate> _dicAirPlate = new Dictionary<int, TerritoryAirPlate> ();
	
	public void Clear()
	{
		ClearAirObject();
	}

    public void InitAnimObjects()
    {
		// Indexes 1 and 2 map to "AC_Plate/AC_Plate_01" and "_02", and a plate that is not found
		// is skipped. Calling this again would throw, because Dictionary.Add rejects a key that is
		// already present.
		for (int i = 1; i < 3; ++i) 
		{
			string path = "AC_Plate/AC_Plate_" + i.ToString("d2");
			Transform tf = transform.Find(path);

			if ( tf == null)
				continue;
	       
			TerritoryAirPlate taPlate = null;
			taPlate = tf.gameObject.AddComponent<TerritoryAirPlate> ();

			string path2 = "DM_FX/AC_Plate_" + i.ToString("d2") + "_Shadow/Shadow_Plane";
			Transform targetTF = taPlate.transform.Find (path2);
			taPlate.ShadowPlane = targetTF.gameObject;

			taPlate.Index = i;

			taPlate.gameObject.SetActive(false);

			_dicAirPlate.Add (i, taPlate);
		}
	}

	public void ClearAirObject()
	{
		foreach( KeyValuePair<int, TerritoryAirPlate> kvp in _dicAirPlate )
		{
			if(kvp.Value == null)
				continue;

			kvp.Value.Clear ();
			// Only the component is disabled; the plate's GameObject keeps its active state.
			kvp.Value.enabled = false;
		}
	}
	
	public void ChangeAirObject(int plateIndex)
	{
		// 영지 씬 상태인지 확인한다.
		if (GameMain.Instance.mainStage.Equals ("TerritoryStage") == false) 
		{
			return;
		}

		TerritoryAirPlate targetAirPlate = null;
		if (_dicAirPlate.TryGetValue (plateIndex, out targetAirPlate) == false) 
		{
			return;
		}

		if (targetAirPlate == null) 
		{
			return;
		}

		// 기존 항공기 제거.
		targetAirPlate.DestroySquadron();
		Squadron squadron = NrTSingleton<User>.Instance.GetRandomSquadron();
		
		if(squadron != null && squadron.IsVaild())
		{
			// The pooled kind is looked up from the aircraft kind plus 150, so an m_iAircraftKind
			// of 3 is looked up as 153.
			int airCraftCharKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.CHARKINDVALUE__AIRCRAFT, 150 + squadron.m_iAircraftKind);
			GameObject aircraftObject = RecycleManager.Instance.AcquireInstance(airCraftCharKind);
			
			if(aircraftObject != null)
				targetAirPlate.AddSquadron(aircraftObject);
		}
	}

	/// <summary>
	/// animEvent.intParameter selects the plate, and a stringParameter of exactly "true" shows it
	/// while any other string hides it. This component is enabled or disabled along with the plate.
	/// </summary>
	public void ActivateAirObject(AnimationEvent animEvent)
	{
		// 영지 씬 상태인지 확인한다.
		if (GameMain.Instance.mainStage.Equals ("TerritoryStage") == false) 
		{
			return;
		}

		TerritoryAirPlate targetAirPlate = null;
		if (_dicAirPlate.TryGetValue (animEvent.intParameter, out targetAirPlate) == false) 
		{
			return;
		}
		
		if (targetAirPlate == null) 
		{
			return;
		}

		// 부대를 보유하지 않았다면 플레이트는 없다.
		if(NrTSingleton<User>.Instance.GetValidSquadronCount() <= 0)
		{
			targetAirPlate.gameObject.SetActive(false);
			this.enabled = false;
			return;
		}
			

		if(animEvent.stringParameter == "true")
		{
			targetAirPlate.gameObject.SetActive(true);
			this.enabled = true;
		}
		else
		{
			targetAirPlate.gameObject.SetActive(false);
			this.enabled = false;
		}
	}
}
