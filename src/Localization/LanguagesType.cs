namespace Server.Localization
{
    /// <summary>
    /// The application's languages; each name is also the column of the Translations table.
    /// </summary>
    public enum LanguagesType
    {
        English,
        German,
        Danish,
        French,
        Italian,
        Norwegian,
        Swedish,
        Dutch
    }
}
