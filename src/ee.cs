using System;

sealed class ee : Record
{
    private sbyte value;
    public ee() : base(2)
    {

    }

    public sbyte anq() { return this.value; }
    public void anq(sbyte Param)
    {
        this.value = Param;
    }
    public override System.Object GetBoxedValue() { return anq(); }
    public override void SetBoxedValue(System.Object Param) { anq(Cast<sbyte>(Param)); }
    public override Record ConvertFrom (Record obj)
    {
        this.SetTag(obj.GetTag());
        if (obj.GetKind() == 2)
            anq(((ee)obj).anq());
        else if (!(obj is OpaqueValue) && obj.GetBoxedValue() is IConvertible other)
            anq(Cast<sbyte>(other));
        else
            throw new ArgumentOutOfRangeException();
        return this;
    }

    public override Record Clone ()
    {
        ee obj = new ee();
        obj.anq(this.anq());
        obj.SetTag(this.GetTag());
        return obj;
    }
}
