using System;
using System.Reflection;
using System.Runtime.CompilerServices;

static class ArrayInitializer
{
    /// <summary>
    /// Fills array from the data the field handle refers to. Under partial trust, the field is
    /// looked up from the handle first.
    /// </summary>
    public static void InitializeFromHandle(Array array, RuntimeFieldHandle fieldHandle)
    {
        if (PartialTrustDetector.IsPartiallyTrusted())
        {
            _ = FieldInfo.GetFieldFromHandle(fieldHandle).MetadataToken;
        }

        RuntimeHelpers.InitializeArray(array, fieldHandle);
    }
}
