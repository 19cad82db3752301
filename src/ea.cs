using System;

sealed class ea : Record
{
    private double value;
    public ea() : base(12)
    {

    }

    public double anm() { return this.value; }
    public void anm(double Param)
    {
        this.value = Param;
    }
    public override System.Object GetBoxedValue() { return anm(); }
    public override void SetBoxedValue(System.Object Param) { anm(Cast<double>(Param)); }
    public override Record ConvertFrom (Record obj)
    {
        this.SetTag(obj.GetTag());
        if (obj.GetKind() == 12)
            anm(((ea)obj).anm());
        else if (!(obj is OpaqueValue) && obj.GetBoxedValue() is IConvertible other)
            anm(Cast<double>(other));
        else
            throw new ArgumentOutOfRangeException();
        return this;
    }

    public override Record Clone ()
    {
        ea obj = new ea();
        obj.anm(this.anm());
        obj.SetTag(this.GetTag());
        return obj;
    }
}
