using System;

sealed class UInt32Value : Record
{
    private uint value;
    /// <summary>
    /// Kind 3 identifies this class; ConvertFrom casts any kind-3 source straight to UInt32Value.
    /// </summary>
    public UInt32Value() : base(3)
    {

    }

    public uint GetValue() { return this.value; }
    public void SetValue(uint value)
    {
        this.value = value;
    }
    public override System.Object GetBoxedValue() { return GetValue(); }
    public override void SetBoxedValue(System.Object boxed) { SetValue(Cast<uint>(boxed)); }
    public override Record ConvertFrom (Record obj)
    {
        // The tag is copied before the kind check, so a throwing conversion still leaves the new
        // tag.
        this.SetTag(obj.GetTag());
        if (obj.GetKind() == 3)
            SetValue(((UInt32Value)obj).GetValue());
        else if (!(obj is OpaqueValue) && obj.GetBoxedValue() is IConvertible other)
            SetValue(Cast<uint>(other));
        else
            throw new ArgumentOutOfRangeException();
        return this;
    }

    public override Record Clone ()
    {
        UInt32Value obj = new UInt32Value();
        obj.SetValue(this.GetValue());
        obj.SetTag(this.GetTag());
        return obj;
    }
}
