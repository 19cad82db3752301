/// <summary>
/// Holds one shared zero-length array for each element type T, which callers can reuse instead of
/// allocating a new empty array.
/// </summary>
internal static class EmptyArray<T>
{
    public static readonly T[] Empty = new T[0];
}
