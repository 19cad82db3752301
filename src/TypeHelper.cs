using System;
using System.Collections.Generic;
using System.Reflection;

internal static class TypeHelper {
    public static readonly Type ObjectType = typeof(object);
    public static readonly Type ValueTypeType = typeof(ValueType);
    public static readonly Type EnumType = typeof(Enum);
    public static readonly Type NullableType = typeof(Nullable<>);
    public static readonly Type VoidType = typeof(void);
    public static readonly Assembly OwnAssembly = typeof(TypeHelper).Assembly;
    
    public static bool IsNullableType(Type type) {
        // Only closed Nullable<T> types count; the open Nullable<> definition itself is excluded.
        return type.IsGenericType && !type.IsGenericTypeDefinition && object.ReferenceEquals(type.GetGenericTypeDefinition(), NullableType);
    }
    
    /// <summary>
    /// Strips every array, by-ref and pointer layer, so int[][]* yields int.
    /// </summary>
    public static Type GetRootElementType(Type type) {
        while (type.HasElementType) {
            type = type.GetElementType();
        }
        return type;
    }
    
    /// <summary>
    /// Removes one by-ref or pointer layer but leaves arrays intact, so int[] stays int[].
    /// </summary>
    public static Type UnwrapElementType(Type type) {
        if (type.HasElementType && !type.IsArray) {
            type = type.GetElementType();
        }
        return type;
    }
    
    /// <summary>
    /// Walks from the outermost layer inward, so the innermost modifier ends on top of the stack;
    /// for int[,]* the pop order is array of rank 2, then pointer.
    /// </summary>
    public static global::System.Collections.Generic.Stack<TypeModifier> GetTypeModifiers(Type type) {
        global::System.Collections.Generic.Stack<TypeModifier> modifiers = new global::System.Collections.Generic.Stack<TypeModifier>();
        Type current = type;
        for (;;) {
            if (current.IsArray) {
                // Kind 0 is an array, 1 a by-ref, 2 a pointer; rank is only meaningful for arrays.
                modifiers.Push(new TypeModifier {Kind = 0, Rank = current.GetArrayRank()});
            }
            else if (current.IsByRef) {
                modifiers.Push(new TypeModifier {Kind = 1, Rank = 0});
            }
            else if (current.IsPointer) {
                modifiers.Push(new TypeModifier {Kind = 2, Rank = 0});
            }
            else {
                break;
            }
            current = current.GetElementType();
        }
        return modifiers;
    }
    
    /// <summary>
    /// Peels suffixes off the end of the name, mirroring GetTypeModifiers so the result can be fed
    /// to ApplyTypeModifiers.
    /// </summary>
    public static global::System.Collections.Generic.Stack<TypeModifier> ParseTypeModifiers(string typeName) {
        string remaining = typeName;
        global::System.Collections.Generic.Stack<TypeModifier> modifiers = new global::System.Collections.Generic.Stack<TypeModifier>();
        for (;;) {
            int index;
            if (remaining.EndsWith(StringTable.Get(1678830779), StringComparison.Ordinal)) {
                modifiers.Push(new TypeModifier {Kind = 1, Rank = 0});
                remaining = remaining.Substring(0, remaining.Length - 1);
            }
            else if (remaining.EndsWith(StringTable.Get(1678830755), StringComparison.Ordinal)) {
                modifiers.Push(new TypeModifier {Kind = 2, Rank = 0});
                remaining = remaining.Substring(0, remaining.Length - 1);
            }
            else if (remaining.EndsWith(StringTable.Get(1678830763), StringComparison.Ordinal)) {
                modifiers.Push(new TypeModifier {Kind = 0, Rank = 1});
                // This suffix is two characters long and always means a single-dimension array.
                remaining = remaining.Substring(0, remaining.Length - 2);
            }
            else if (remaining.EndsWith(StringTable.Get(1678830738), StringComparison.Ordinal)) {
                int rank = 1;
                int openIndex = -1;
                // Scans back from just before the closing bracket; each comma adds one rank, so
                // "[,,]" gives rank 3.
                for (index = (remaining.Length - 2); (index >= 0); index = (index - 1)) {
                    char current = remaining[index];
                    switch (current) {
                        case ',':
                            rank = (rank + 1);
                            break;
                        case '[':
                            openIndex = index;
                            // Setting the index to -1 ends the loop once the opening bracket is
                            // found.
                            index = -1;
                            break;
                        default:
                            // Any character other than a comma or bracket inside the brackets is
                            // rejected.
                            throw new System.InvalidOperationException(StringTable.Get(1678830749));
                    }
                }
                if ((openIndex < 0)) {
                    throw new System.InvalidOperationException(StringTable.Get(1678830731));
                }
                remaining = remaining.Substring(0, openIndex);
                modifiers.Push(new TypeModifier {Kind = 0, Rank = rank});
            }
            else {
                // Stops at the first unrecognised suffix; the rest is left as the base name.
                break;
            }
        }
        return modifiers;
    }
    
    /// <summary>
    /// Consumes the stack, so the caller's stack is empty afterwards.
    /// </summary>
    public static Type ApplyTypeModifiers(Type type, global::System.Collections.Generic.Stack<TypeModifier> modifiers) {
        Type result = type;
        while ((modifiers.Count > 0)) {
            TypeModifier modifier = modifiers.Pop();
            switch (modifier.Kind) {
                case 0:
                    // Rank 1 uses MakeArrayType() because MakeArrayType(1) builds a
                    // multi-dimensional rank-1 array, which is a different type from T[].
                    if ((modifier.Rank == 1)) {
                        result = result.MakeArrayType();
                    }
                    else {
                        result = result.MakeArrayType(modifier.Rank);
                    }
                    break;
                case 1:
                    result = result.MakeByRefType();
                    break;
                case 2:
                    result = result.MakePointerType();
                    break;
            }
        }
        return result;
    }
    
    /// <summary>
    /// Exact table matches win over the category checks below, so typeof(object) gets 13 rather
    /// than 5.
    /// </summary>
    public static int GetTypeCode(Type type) {
        int code;
        if (TypeCodeTable.TypeCodes.TryGetValue(type, out code)) {
            return code;
        }
        if (type.IsArray) {
            return 26;
        }
        if (type.IsValueType) {
            // Enums are checked before Nullable, and any other struct falls through to 22.
            if (type.IsSubclassOf(EnumType)) {
                return 14;
            }
            if (TypeHelper.IsNullableType(type)) {
                return 8;
            }
            return 22;
        }
        // All remaining reference types share code 5.
        return 5;
    }

    private static class TypeCodeTable {
        public static readonly Dictionary<Type, int> TypeCodes = new Dictionary<Type, int> {
            { typeof(object), 13 },
            { typeof(byte), 7 },
            { typeof(sbyte), 2 },
            { typeof(short), 4 },
            { typeof(int), 17 },
            { typeof(long), 23 },
            { typeof(ushort), 0 },
            { typeof(uint), 3 },
            { typeof(ulong), 16 },
            { typeof(IntPtr), 24 },
            { typeof(UIntPtr), 15 },
            { typeof(float), 21 },
            { typeof(double), 12 },
            { typeof(bool), 6 },
            { typeof(char), 19 },
            { typeof(string), 18 }
        };
    }
}
