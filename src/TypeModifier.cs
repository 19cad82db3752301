/// <summary>
/// One array, by-ref or pointer layer; Kind selects which, Rank counts array dimensions.
/// </summary>
internal struct TypeModifier {
    public int Kind;
    
    public int Rank;
}
