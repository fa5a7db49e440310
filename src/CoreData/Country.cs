namespace CoreData
{
    /// <summary>
    /// The cricket countries; each name, as ToString gives it, keys the country's teams and jersey
    /// colours.
    /// </summary>
    public enum Country
    {
        AFGANISTAN,
        AUSTRALIA,
        BANGLADESH,
        CANADA,
        ENGLAND,
        HONGKONG,
        INDIA,
        IRELAND,
        NETHERLANDS,
        NEWZEALAND,
        OMAN,
        PAKISTAN,
        SCOTLAND,
        SOUTHAFRICA,
        SRILANKA,
        UAE,
        WESTINDIES,
        ZIMBABWE
    }
}
