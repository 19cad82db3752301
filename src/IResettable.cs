/// <summary>
/// Lets an object be returned to its starting state for reuse.
/// </summary>
internal interface IResettable {
    void Reset();
}
