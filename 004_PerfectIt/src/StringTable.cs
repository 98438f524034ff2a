internal sealed partial class StringTable
{
    /// <summary>
    /// Has one flag per entry, all false after construction, and shares its indices with Names and
    /// Values.
    /// </summary>
    public bool[] LoadedFlags;
    /// <summary>
    /// Names[i] pairs with Values[i]. Both are filled from EmbeddedStrings lookups when the table
    /// is constructed.
    /// </summary>
    public string[] Names;
    public string[] Values;
    /// <summary>
    /// The constructor does not set this, so it keeps its type's default value.
    /// </summary>
    public TableMode Mode;

    public StringTable()
    {
        Names = new string[7];
        Names[0] = EmbeddedStrings.GetString(-1637670237);
        Names[1] = EmbeddedStrings.GetString(-1637670335);
        Names[2] = EmbeddedStrings.GetString(-1637670381);
        Names[3] = EmbeddedStrings.GetString(-1637670344);
        Names[4] = EmbeddedStrings.GetString(-1637670450);
        Names[5] = EmbeddedStrings.GetString(-1637670512);
        Names[6] = EmbeddedStrings.GetString(-1637670559);
        // Sized from Names.Length, so any added name needs a value at the same index.
        Values = new string[Names.Length];
        Values[0] = EmbeddedStrings.GetString(-1637670698);
        Values[1] = EmbeddedStrings.GetString(-1637670711);
        Values[2] = EmbeddedStrings.GetString(-1637670680);
        Values[3] = EmbeddedStrings.GetString(-1637670724);
        Values[4] = EmbeddedStrings.GetString(-1637670819);
        Values[5] = EmbeddedStrings.GetString(-1637670797);
        Values[6] = EmbeddedStrings.GetString(-1637670887);
        LoadedFlags = new bool[Names.Length];
    }
}
