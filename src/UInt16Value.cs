using System;

sealed class UInt16Value : Record
{
    private ushort value;
    /// <summary>
    /// Kind 0 identifies this class; ConvertFrom casts any kind-0 source straight to UInt16Value.
    /// </summary>
    public UInt16Value() : base(0)
    {

    }

    public ushort GetValue() { return this.value; }
    public void SetValue(ushort value)
    {
        this.value = value;
    }
    public override System.Object GetBoxedValue() { return GetValue(); }
    public override void SetBoxedValue(System.Object boxed) { SetValue(Cast<ushort>(boxed)); }
    public override Record ConvertFrom (Record obj)
    {
        // The tag is copied first, so it changes even when the conversion below then throws.
        this.SetTag(obj.GetTag());
        if (obj.GetKind() == 0)
            SetValue(((UInt16Value)obj).GetValue());
        else if (!(obj is OpaqueValue) && obj.GetBoxedValue() is IConvertible other)
            SetValue(Cast<ushort>(other));
        else
            throw new ArgumentOutOfRangeException();
        return this;
    }

    public override Record Clone ()
    {
        UInt16Value obj = new UInt16Value();
        obj.SetValue(this.GetValue());
        obj.SetTag(this.GetTag());
        return obj;
    }
}
