namespace OncoBox2.Features.Brust._Shared.Constants
{
    /// <summary>
    /// Language keys of the indicator texts (Name, descriptions).
    /// </summary>
    public static class LanguageNames
    {
        public const string German = "DE";
        public const string English = "EN";
    }
}
