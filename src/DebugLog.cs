using System.Diagnostics;

internal sealed class DebugLog {
    /// <summary>
    /// Calls are removed entirely in non-DEBUG builds, including evaluation of the argument.
    /// </summary>
    [System.Diagnostics.Conditional("DEBUG")]
    public static void Log(string message) {
    }
}
