/*
 * Serializable ship snapshot for battle data, with a sail painting and an upgrade list. Both
 * nested members start non-null, so CopyUser in MailContents_Battle can write SailPainting fields
 * directly.
 */
using System;
using System.Collections.Generic;

namespace JsonBattle
{
	[Serializable]
	public class JsonShip
	{
		// 상수
		[UnityEngine.SerializeField]
		public long UID;
		[UnityEngine.SerializeField]
		public int Kind;
		[UnityEngine.SerializeField]
		public int Durability;
		[UnityEngine.SerializeField]
		public int MaxDurability;
		[UnityEngine.SerializeField]
		public long UserID;

		// 데이터
		[UnityEngine.SerializeField]
		public JsonShipSailPainting SailPainting = new JsonShipSailPainting();
		[UnityEngine.SerializeField]
		public List<JsonShipUpgrade> Upgrades = new List<JsonShipUpgrade>();
	}

	[Serializable]
	public class JsonShipUpgrade
	{
		public int Kind;
		public int Level;
	}

	[Serializable]
	public class JsonShipSailPainting
	{
		public UInt32 ShipType;
		public UInt32 ShipPattern;
		public UInt32 ShipColor;
		public UInt32 ShipScale;
	}
}
