using System;

// Stand-in for the code-virtualisation entry (ScriptHost, also called dn) that
// runs method bodies hidden in a resource. Those bodies are not decoded or rebuilt here: Invoke
// refuses every call, naming the key it was asked for.
internal sealed class ScriptHost
{
    private static readonly ScriptHost instance = new ScriptHost();

    public static ScriptHost GetInstance()
    {
        return instance;
    }

    public static object GetTarget()
    {
        return null;
    }

    public object Invoke(object target, string key, object[] args)
    {
        throw new NotSupportedException("Hidden method body '" + key + "' is not available.");
    }
}
