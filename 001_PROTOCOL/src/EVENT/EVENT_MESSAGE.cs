namespace EVENT
{
    /// <summary>
    /// The messages of GS_EVENT_MESSAGE_NFY, by the server's number: each tells that its events
    /// have changed.
    /// </summary>
    public enum EVENT_MESSAGE
    {
    }
}
