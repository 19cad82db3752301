using System;

sealed class fg : Record
{
    private ushort value;
    public fg() : base(0)
    {

    }

    public ushort asd() { return this.value; }
    public void asd(ushort Param)
    {
        this.value = Param;
    }
    public override System.Object GetBoxedValue() { return asd(); }
    public override void SetBoxedValue(System.Object Param) { asd(Cast<ushort>(Param)); }
    public override Record ConvertFrom (Record obj)
    {
        this.SetTag(obj.GetTag());
        if (obj.GetKind() == 0)
            asd(((fg)obj).asd());
        else if (!(obj is OpaqueValue) && obj.GetBoxedValue() is IConvertible other)
            asd(Cast<ushort>(other));
        else
            throw new ArgumentOutOfRangeException();
        return this;
    }

    public override Record Clone ()
    {
        fg obj = new fg();
        obj.asd(this.asd());
        obj.SetTag(this.GetTag());
        return obj;
    }
}
