/*
 * Holds grid settings that are serialized for the Unity inspector: cell size, arrangement
 * direction, items per line, animation and extension-window options. StandardObjManager reads
 * cellWidth, cellHeight, arrangement and maxPerLine from an InfinityGrid's instance to place its
 * marker objects. Fields marked HideInInspector are still serialized but do not appear in the
 * inspector.
 */
using UnityEngine;

namespace ScrollGrid
{
    [System.Serializable]
    public class SerializeInfo
    {
		[HideInInspector]
		public GameObject rollingObjPrefab	= null;

		[SerializeField]
		public float cellWidth			= 200f;
		[SerializeField]
		public float cellHeight = 200f;
		[SerializeField]
		public Arrangement arrangement         = Arrangement.Horizontal;
		[SerializeField]
		public int maxPerLine           = 10;

		[SerializeField]
		public MemoryCleanData memoryClear    = new MemoryCleanData();

		[HideInInspector]
		[SerializeField]
		public bool keepWithinPanel		= false;
		
		[SerializeField]
		public float animStrength			= 10f;
		[SerializeField]
		public GameObject item				= null;
		[SerializeField]
		public bool animatedSort			= false;
		
		public enum ExtWndOpenOption
		{
			None,
			One,
			Multi
		}

		[SerializeField]
		public ExtWndOpenOption extensionWindow		= ExtWndOpenOption.None;
		
		[SerializeField]
		public Vector4 extensionWindowMargin		= Vector4.zero;

		[SerializeField]
		public float widthOffset					= 0.0f;
		[SerializeField]
		public float heightOffset					= 0.0f;
			
		[SerializeField]
		public float rowDistance					= 1.0f;

		public enum ExtWndItemType
		{
			Fixed,
			Variable,
			Flexible,
		}

		[SerializeField]
		public ExtWndItemType extWndItemType        = ExtWndItemType.Fixed;

		[SerializeField]
		public float extWindowItemDistance			= 0.0f;
		
		[SerializeField]
		public int extWndCount                      = 0;
		
		[SerializeField]
		public bool autoExtWndHeight				= false;
	}
}
