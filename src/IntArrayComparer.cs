/// <summary>
/// Compares two int arrays by contents: the same reference, including both null, is equal; a single
/// null is unequal; otherwise the lengths and then each element must match in order.
/// </summary>
internal static class IntArrayComparer
{
    public static bool AreEqual(int[] array1, int[] array2)
    {
        if (array1 == array2)
        {
            return true;
        }

        if (array1 == null || array2 == null)
        {
            return false;
        }

        if (array1.Length != array2.Length)
        {
            return false;
        }

        for (int i = 0; i < array1.Length; i++)
        {
            if (array1[i] != array2[i])
                return false;
        }

        return true;
    }
}
