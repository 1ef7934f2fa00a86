namespace GameLogic.Field
{
	/// <summary>
	/// What the fleets working a field resource are doing; one bit each, so several fleets' states
	/// add up in one value.
	/// </summary>
	[System.Flags]
	public enum FieldResourceState : int
	{
		None		= 0,
		GoTo		= 1 << 0,
		Combat		= 1 << 1,
		Wait		= 1 << 2,
		Return		= 1 << 3,
		Occupancy	= 1 << 4,
		Collect		= 1 << 5,
	}
}
