using System;

sealed class fb : Record
{
    private float value;
    public fb() : base(21)
    {

    }

    public float arj() { return this.value; }
    public void arj(float Param)
    {
        this.value = Param;
    }
    public override System.Object GetBoxedValue() { return arj(); }
    public override void SetBoxedValue(System.Object Param) { arj(Cast<float>(Param)); }
    public override Record ConvertFrom (Record obj)
    {
        this.SetTag(obj.GetTag());
        if (obj.GetKind() == 21)
            arj(((fb)obj).arj());
        else if (!(obj is OpaqueValue) && obj.GetBoxedValue() is IConvertible other)
            arj(Cast<float>(other));
        else
            throw new ArgumentOutOfRangeException();
        return this;
    }

    public override Record Clone ()
    {
        fb obj = new fb();
        obj.arj(this.arj());
        obj.SetTag(this.GetTag());
        return obj;
    }
}
