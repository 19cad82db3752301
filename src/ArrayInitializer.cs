using System;
using System.Reflection;
using System.Runtime.CompilerServices;

static class ArrayInitializer
{
    public static void InitializeFromHandle(Array Param, RuntimeFieldHandle Param1)
    {
        if (PartialTrustDetector.IsPartiallyTrusted())
        {
            _ = FieldInfo.GetFieldFromHandle(Param1).MetadataToken;
        }

        RuntimeHelpers.InitializeArray(Param, Param1);
    }
}
