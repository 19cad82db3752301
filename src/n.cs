using System;

sealed class n : Record
{
    private long value;
    public n() : base(23)
    {

    }

    public long ij() { return this.value; }
    public void ij(long Param)
    {
        this.value = Param;
    }
    public override System.Object GetBoxedValue() { return ij(); }
    public override void SetBoxedValue(System.Object Param) { ij(Cast<long>(Param)); }
    public override Record ConvertFrom (Record obj)
    {
        this.SetTag(obj.GetTag());
        if (obj.GetKind() == 23)
            ij(((n)obj).ij());
        else if (!(obj is OpaqueValue) && obj.GetBoxedValue() is IConvertible other)
            ij(Cast<long>(other));
        else
            throw new ArgumentOutOfRangeException();
        return this;
    }

    public override Record Clone ()
    {
        n obj = new n();
        obj.ij(this.ij());
        obj.SetTag(this.GetTag());
        return obj;
    }
}
