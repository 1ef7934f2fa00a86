namespace ScrollGrid
{
    /// <summary>
    /// Why the rolling rows are realigned: data was added (rows sorted toward the start) or
    /// removed (rows sorted toward the end).
    /// </summary>
    public enum RESET_SORT
    {
        ADD_DATA,
        REMOVE_dATA,
    }
}
