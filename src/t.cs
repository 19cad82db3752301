using System;

sealed class t : Record
{
    private uint value;
    public t() : base(3)
    {

    }

    public uint jo() { return this.value; }
    public void jo(uint Param)
    {
        this.value = Param;
    }
    public override System.Object GetBoxedValue() { return jo(); }
    public override void SetBoxedValue(System.Object Param) { jo(Cast<uint>(Param)); }
    public override Record ConvertFrom (Record obj)
    {
        this.SetTag(obj.GetTag());
        if (obj.GetKind() == 3)
            jo(((t)obj).jo());
        else if (!(obj is OpaqueValue) && obj.GetBoxedValue() is IConvertible other)
            jo(Cast<uint>(other));
        else
            throw new ArgumentOutOfRangeException();
        return this;
    }

    public override Record Clone ()
    {
        t obj = new t();
        obj.jo(this.jo());
        obj.SetTag(this.GetTag());
        return obj;
    }
}
