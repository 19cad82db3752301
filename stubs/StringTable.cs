// Stand-in for the program's hidden string table (StringTable, also called
// EncodedStrings). The real table hides the program's strings from a reader; it is not decoded
// here and no plain text takes its place: Get answers the id's own digits.
internal static class StringTable
{
    public static string Get(int id)
    {
        return id.ToString();
    }
}
