using System;

sealed class fe : Record
{
    private int value;
    public fe() : base(17)
    {

    }

    public int arw() { return this.value; }
    public void arw(int Param)
    {
        this.value = Param;
    }
    public override System.Object GetBoxedValue() { return arw(); }
    public override void SetBoxedValue(System.Object Param) { arw(Cast<int>(Param)); }
    public override Record ConvertFrom (Record obj)
    {
        this.SetTag(obj.GetTag());
        if (obj.GetKind() == 17)
            arw(((fe)obj).arw());
        else if (!(obj is OpaqueValue) && obj.GetBoxedValue() is IConvertible other)
            arw(Cast<int>(other));
        else
            throw new ArgumentOutOfRangeException();
        return this;
    }

    public override Record Clone ()
    {
        fe obj = new fe();
        obj.arw(this.arw());
        obj.SetTag(this.GetTag());
        return obj;
    }
}
