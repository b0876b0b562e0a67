namespace EnumData
{
    /// <summary>
    /// Which balance a UIAccount label shows.
    /// </summary>
    public enum Account
    {
        Gold,
        Diamond
    }
}
