namespace Recycler
{
/// <summary>
/// A recycle key made of a recycle type and a sub kind (a KIND_OBJ, a level offset, ...):
/// type * KIND_RANGE + subKind. RecycleType.Empty keeps the sub kind as it is.
/// </summary>
public static class KindId
{
	public const int KIND_RANGE = 10000;

	public static int GetKindValue(RecycleType type, int subKind)
	{
		return (int)type * KIND_RANGE + subKind;
	}

	/// <summary>The sub kind of a key made by GetKindValue with the same type.</summary>
	public static int GetSubKind(RecycleType type, int kindValue)
	{
		return kindValue - (int)type * KIND_RANGE;
	}
}
}
