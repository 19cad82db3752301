abstract class TypedNode : Node
{
    /// <summary>
    /// The type code must fit one byte, 0 to 255.
    /// </summary>
    public abstract byte GetNodeType();
}
