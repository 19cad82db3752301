using System;

sealed class PointerValue : Record
{
    private IntPtr value;
    public PointerValue() : base(1)
    {

    }

    public IntPtr GetValue() { return this.value; }
    public void SetValue(IntPtr value)
    {
        this.value = value;
    }
    public override System.Object GetBoxedValue() { return GetValue(); }
    public override void SetBoxedValue(System.Object boxed) { SetValue((IntPtr)boxed); }
    /// <summary>
    /// Only another kind 1 record converts. Any other kind throws ArgumentOutOfRangeException after
    /// the tag has been copied.
    /// </summary>
    public override Record ConvertFrom (Record obj)
    {
        this.SetTag(obj.GetTag());
        if (obj.GetKind() == 1)
            SetValue(((PointerValue)obj).GetValue());
        else
            throw new ArgumentOutOfRangeException();
        return this;
    }

    public override Record Clone ()
    {
        PointerValue obj = new PointerValue();
        obj.SetValue(this.GetValue());
        obj.SetTag(this.GetTag());
        return obj;
    }
}
