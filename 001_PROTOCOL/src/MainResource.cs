namespace DEFINE
{
    /// <summary>
    /// The four main resources a cost takes (food, iron, oil, silver), as BuffAssistant's buffed
    /// requirement hands them out and a squadron repair adds them up.
    /// </summary>
    public struct MainResource
    {
        public long food;
        public long iron;
        public long oil;
        public long silver;
    }
}
