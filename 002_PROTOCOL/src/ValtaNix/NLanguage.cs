namespace ValtaNix
{
    /// <summary>
    /// The language keys that Language.GetLanguage returns, one for each of its built-in text folders.
    /// </summary>
    public static class NLanguage
    {
        public const string k_Korean = "kor";
        public const string k_English = "eng";
        public const string k_Japanese = "jpn";
        public const string k_Chinese = "zho";
        public const string k_TraditionalChinese = "nan";
    }
}
