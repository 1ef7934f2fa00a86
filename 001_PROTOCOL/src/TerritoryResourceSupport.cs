/*
 * Manages a set of slots, one per descendant transform, each able to hold one support ship taken
 * from a recycle pool. Awake builds the slot list. AddRessptShip fills the first free slot with a
 * pooled ship carrying trade data. Reward, reset and clear calls locate a slot by the ship's
 * instance ID or by slot index and forward to that ship. The singleton accessor finds the scene
 * instance lazily on first use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TerritoryResourceSupport : MonoBehaviour
{
	[Serializable]
	public class Plate
	{
		private TerritoryResourceSupportShip ship;

		public int PlateIndex;

		public Transform Root;

		public bool HasShip => ship != null;

		public long InstanceID
		{
			get
			{
				if (ship != null)
				{
					return ship.instanceID;
				}
				// An empty slot reports 0, and RewardItem ignores 0, so a reward never lands on an
				// empty slot.
				return 0L;
			}
		}

		public Plate(int plateIndex, Transform Root)
		{
			PlateIndex = plateIndex;
			this.Root = Root;
		}

		public void SetRessptShip(TerritoryResourceSupportShip ship)
		{
			this.ship = ship;
		}

		public void RewardPlate()
		{
			if (ship != null)
			{
				ship.Reward();
			}
		}

		public void ClearPlate()
		{
			if (ship != null)
			{
				ship.ClearItem();
				// Dropping the reference after ClearItem makes HasShip false, so GetEmptyPlate can
				// hand the slot out again.
				ship = null;
			}
		}

		public void ResetClick()
		{
			if (ship != null)
			{
				ship.ResetClick();
			}
		}
	}

	private static Transform mTrans;

	private static TerritoryResourceSupport _instance;

	private static int TestIndex = 10000;

	[SerializeField]
	private List<Plate> shipPlateList = new List<Plate>();

	public static TerritoryResourceSupport Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = UnityEngine.Object.FindObjectOfType<TerritoryResourceSupport>();
			}
			return _instance;
		}
	}

	private void Awake()
	{
		mTrans = base.transform;
		// This returns this transform plus all active descendants, not just direct children, so
		// nested transforms also become slots; the root is skipped and indices follow the returned
		// order from 0.
		Transform[] children = GetComponentsInChildren<Transform>();
		int plateIndex = 0;
		for (int i = 0; i < children.Length; i++)
		{
			Transform child = children[i];
			if (!(child == base.transform))
			{
				shipPlateList.Add(new Plate(plateIndex++, child));
			}
		}
	}

	public void PlateInit()
	{
		Clear();
	}

	public void Clear()
	{
		for (int i = 0; i < shipPlateList.Count; i++)
		{
			shipPlateList[i].ClearPlate();
		}
	}

	public void RewardItem(long instanceID)
	{
		if (instanceID == 0L)
		{
			return;
		}
		Plate plate = shipPlateList.Find((Plate x) => x.InstanceID == instanceID);
		if (plate != null)
		{
			plate.RewardPlate();
		}
	}

	[ContextMenu("Test Ship")]
	private void TestShip()
	{
		// Each call uses a fresh index counting up from 10000.
		ResourceSupportManager.Instance.AddRessptShip(new ResourceSupportManager.TradeInfo(TestIndex++, 1, string.Empty, 1, 1000L, 10000L, NrTSingleton<User>.Instance.UID, PublicMethod.GetDueDay(0L) - 5000, PublicMethod.GetDueDay(0L), isRecvToday: true));
	}

	public bool AddRessptShip(ResourceSupportManager.TradeInfo info)
	{
		// Trade info with a zero image, kind or value is refused with false.
		if (info.LordImage == 0)
		{
			return false;
		}
		if (info.AssetKind == 0)
		{
			return false;
		}
		if (info.AssetValue == 0L)
		{
			return false;
		}
		Plate emptyPlate = GetEmptyPlate();
		if (emptyPlate != null)
		{
			int kindValue = Recycler.KindId.GetKindValue(Recycler.RecycleType.Ship, 536);
			GameObject shipObject = RecycleManager.Instance.AcquireInstance(kindValue);
			shipObject.SetActive(value: true);
			shipObject.transform.SetParent(emptyPlate.Root);
			shipObject.transform.position = emptyPlate.Root.transform.position;
			shipObject.transform.rotation = emptyPlate.Root.transform.rotation;
			TerritoryResourceSupportShip ship = shipObject.GetComponent<TerritoryResourceSupportShip>();
			if (ship != null)
			{
				ship.SetItem(emptyPlate, info, animationForce: false);
				emptyPlate.SetRessptShip(ship);
			}
		}
		// True is returned even when no slot is free or the pooled object has no ship component,
		// so it only signals that the info passed validation.
		return true;
	}

	internal List<Plate> GetPlateList()
	{
		return shipPlateList;
	}

	internal void ClearPlate(int plateIndex)
	{
		Plate plate = GetPlateList().Find((Plate x) => x.PlateIndex == plateIndex);
		// The index must exist in the list, since Find yields null for an unknown one.
		plate.ClearPlate();
	}

	internal void ResetShip(long instanceID)
	{
		Plate plate = shipPlateList.Find((Plate x) => x.InstanceID == instanceID);
		if (plate != null && plate.HasShip)
		{
			plate.ResetClick();
		}
	}

	public Plate GetEmptyPlate()
	{
		// Returns the first slot in list order without a ship, or null when every slot is taken.
		return shipPlateList.Find((Plate x) => !x.HasShip);
	}
}
