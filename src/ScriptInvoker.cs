/// <summary>
/// Both methods pass one string to ScriptHost's Invoke on its target with an empty name and cast
/// the result to string.
/// </summary>
internal sealed class ScriptInvoker
{
	public static string InvokeWithArgument(string argument)
	{
		return (string)ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "", new object[] { argument });
	}

	public static string InvokeWithArgumentAlt(string argument)
	{
		return (string)ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "", new object[] { argument });
	}
}
