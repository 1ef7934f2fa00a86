/// <summary>
/// A closed range of values, from min to max, that sizes a replay crowd.
/// </summary>
public struct Range<T>
{
    public T min;
    public T max;
}
