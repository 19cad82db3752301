using System;

/// <summary>
/// Record holding a byte, kind code 7.
/// </summary>
sealed class ByteValue : Record
{
    private byte value;
    public ByteValue() : base(7)
    {

    }

    public byte GetValue() { return this.value; }
    public void SetValue(byte value)
    {
        this.value = value;
    }
    public override System.Object GetBoxedValue() { return GetValue(); }
    public override void SetBoxedValue(System.Object boxed) { SetValue(Cast<byte>(boxed)); }
    public override Record ConvertFrom (Record obj)
    {
        // The tag is set first, so it has already changed if this throws.
        this.SetTag(obj.GetTag());
        // Same kind copies directly. Any other record except OpaqueValue whose boxed value is
        // IConvertible goes through Cast, and everything else throws.
        if (obj.GetKind() == 7)
            SetValue(((ByteValue)obj).GetValue());
        else if (!(obj is OpaqueValue) && obj.GetBoxedValue() is IConvertible other)
            SetValue(Cast<byte>(other));
        else
            throw new ArgumentOutOfRangeException();
        return this;
    }

    public override Record Clone ()
    {
        ByteValue obj = new ByteValue();
        obj.SetValue(this.GetValue());
        obj.SetTag(this.GetTag());
        return obj;
    }
}
