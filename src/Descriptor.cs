sealed class Descriptor : cg
{
    private byte kind;
    private db owner;
    private string label;
    private db[] children;
    private db[] targets;
    private db target;

    public Descriptor() { }


    public byte GetKind() { return this.kind; }
    public void SetKind(byte Param)
    {
        this.kind = Param;
    }
    public bool IsSecondFlagSet() { return (this.GetKind() & 2) != 0; }


    public bool IsFirstFlagSet() { return (this.GetKind() & 1) != 0; }



    public db GetOwner() { return this.owner; }
    public void SetOwner(db Param)
    {
        this.owner = Param;
    }



    public string GetLabel() { return this.label; }
    public void SetLabel(string Param)
    {
        this.label = Param;
    }


    public db[] GetChildren() { return this.children; }
    public void SetChildren(db[] Param)
    {
        this.children = Param;
    }



    public db[] GetTargets() { return this.targets; }
    public void SetTargets(db[] Param)
    {
        this.targets = Param;
    }


    public db GetTarget() { return this.target; }
    public void SetTarget(db Param)
    {
        this.target = Param;
    }
    public override byte __n0ce2035d78633b502edfb3b7()
    {
        return 4;
    }
}
