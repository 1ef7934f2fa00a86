/// <summary>
/// Written from its caller: an sbyte held by reference, so a packet builder that runs later reads
/// the value set after it was made.
/// </summary>
public class SByteWrapper
{
	public sbyte Value;
}
