sealed class Descriptor : TypedNode
{
    private byte kind;
    private Node owner;
    private string label;
    private Node[] children;
    private Node[] targets;
    private Node target;

    public Descriptor() { }


    public byte GetKind() { return this.kind; }
    public void SetKind(byte value)
    {
        this.kind = value;
    }
    /// <summary>
    /// Kind is read as bit flags: this tests bit 1 (value 2), the next method tests bit 0 (value
    /// 1). A kind of 3 sets both.
    /// </summary>
    public bool IsSecondFlagSet() { return (this.GetKind() & 2) != 0; }


    public bool IsFirstFlagSet() { return (this.GetKind() & 1) != 0; }



    public Node GetOwner() { return this.owner; }
    public void SetOwner(Node value)
    {
        this.owner = value;
    }



    public string GetLabel() { return this.label; }
    public void SetLabel(string value)
    {
        this.label = value;
    }


    public Node[] GetChildren() { return this.children; }
    public void SetChildren(Node[] value)
    {
        this.children = value;
    }



    public Node[] GetTargets() { return this.targets; }
    public void SetTargets(Node[] value)
    {
        this.targets = value;
    }


    public Node GetTarget() { return this.target; }
    public void SetTarget(Node value)
    {
        this.target = value;
    }
    /// <summary>
    /// Every Descriptor reports node type 4, whatever its kind byte holds.
    /// </summary>
    public override byte GetNodeType()
    {
        return 4;
    }
}
