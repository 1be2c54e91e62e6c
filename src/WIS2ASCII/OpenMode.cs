namespace WIS2ASCII
{
    /// <summary>
    /// Open reads an existing LAS file; Create starts empty sections for WriteFile.
    /// </summary>
    public enum OpenMode
    {
        Open,
        Create
    }
}
