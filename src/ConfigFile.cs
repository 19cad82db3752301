internal static class ConfigFile
{
    /// <summary>
    /// The kinds of command that Database builds.
    /// </summary>
    public enum PCType
    {
        Update
    }
}
