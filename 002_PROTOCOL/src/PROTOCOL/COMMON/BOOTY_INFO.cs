/*
 * Holds one booty record and a paired effect slot for high-tier equipment. Set copies another
 * record's values into this one, and the equipment is filled in place through its own Set.
 */
using DEFINE;
using PROTOCOL.FLATBUFFERS;

namespace PROTOCOL.COMMON
{
	public class BOOTY_INFO
	{
		public int Id;
		public string LordName;
		public long StartTime;
		public long CompleteTime;
		public EQUIPMENT_INFO Equip = new EQUIPMENT_INFO();
		
		public BOOTY_INFO()
		{
		}
		
		public void Set(BOOTY_INFO info)
		{
			Id = info.Id;
			LordName = info.LordName;
			StartTime = info.StartTime;
			CompleteTime = info.CompleteTime;
			// Equip keeps the object created at construction, so any existing reference to Equip
			// sees the copied values.
			Equip.Set(info.Equip);
		}
	}
	
	public class EQUIPMENT_HIGHTIER_EFFECT
	{
		public Recycler.KIND_OBJ effectKind;
		public UnityEngine.GameObject effect;
		
		public EQUIPMENT_HIGHTIER_EFFECT()
		{
			// Starts as the Empty kind with no GameObject attached.
			effectKind = Recycler.KIND_OBJ.Empty;
			effect= null;
		}
		
		
	}
}
