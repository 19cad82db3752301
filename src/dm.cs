using System;

sealed class dm : Record
{
    private IntPtr value;
    public dm() : base(1)
    {

    }

    public IntPtr bcf() { return this.value; }
    public void bcf(IntPtr Param)
    {
        this.value = Param;
    }
    public override System.Object GetBoxedValue() { return bcf(); }
    public override void SetBoxedValue(System.Object Param) { bcf((IntPtr)Param); }
    public override Record ConvertFrom (Record obj)
    {
        this.SetTag(obj.GetTag());
        if (obj.GetKind() == 1)
            bcf(((dm)obj).bcf());
        else
            throw new ArgumentOutOfRangeException();
        return this;
    }

    public override Record Clone ()
    {
        dm obj = new dm();
        obj.bcf(this.bcf());
        obj.SetTag(this.GetTag());
        return obj;
    }
}
