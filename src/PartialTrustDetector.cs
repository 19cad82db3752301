using System;
using System.Reflection;

static class PartialTrustDetector
{
    private static readonly bool isPartiallyTrusted;
    /// <summary>
    /// Detection runs once, in the static constructor, and the result stays fixed for the
    /// application domain.
    /// </summary>
    static PartialTrustDetector()
    {
        isPartiallyTrusted = Detect();
    }

    private static bool Detect()
    {
        try
        {
            // PT only supports v4 assemblies.
            if (Environment.Version.Major < 4)
                return false;


            Assembly current = typeof(PartialTrustDetector).Assembly;

            Assembly securitymodule = typeof(System.Security.SecurityCriticalAttribute).Assembly;


            bool allowed = false;

            // The result is true only if the assembly carries AllowPartiallyTrustedCallers and has
            // no SecurityRules attribute with a RuleSet other than 2.
            foreach (object obj in current.GetCustomAttributes(false))
            {
                if (obj is System.Security.AllowPartiallyTrustedCallersAttribute)
                {
                    allowed = true;
                }
                else
                {
                    Type type = obj.GetType();
                    if (type.Assembly == securitymodule && "System.Security.SecurityRulesAttribute".Equals(type.FullName, StringComparison.Ordinal))
                    {
                        if ((byte)type.GetProperty("RuleSet").GetValue(obj, null) != 2)
                        {
                            return false;
                        }
                    }
                }
            }


            return allowed;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>Gets a value indicating whether the restricted security has been triggered.</summary>
    /// <returns><c>true</c> if the restricted security has been triggered, otherwise; <c>false</c>.</returns>
    public static bool IsPartiallyTrusted()
    {
        return isPartiallyTrusted;
    }
}
