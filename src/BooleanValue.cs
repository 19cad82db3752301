using System;

/// <summary>
/// Record holding a bool, kind code 6.
/// </summary>
sealed class BooleanValue : Record
{
    private bool value;
    public BooleanValue() : base(6)
    {

    }

    public bool GetValue() { return this.value; }
    public void SetValue(bool value)
    {
        this.value = value;
    }
    public override System.Object GetBoxedValue() { return GetValue(); }
    public override void SetBoxedValue(System.Object boxed) { SetValue(Cast<bool>(boxed)); }
    public override Record ConvertFrom (Record obj)
    {
        // The tag is set first, so it has already changed if this throws.
        this.SetTag(obj.GetTag());
        // Same kind copies directly. Any other record except OpaqueValue whose boxed value is
        // IConvertible goes through Cast, and everything else throws.
        if (obj.GetKind() == 6)
            SetValue(((BooleanValue)obj).GetValue());
        else if (!(obj is OpaqueValue) && obj.GetBoxedValue() is IConvertible other)
            SetValue(Cast<bool>(other));
        else
            throw new ArgumentOutOfRangeException();
        return this;
    }

    public override Record Clone ()
    {
        BooleanValue obj = new BooleanValue();
        obj.SetValue(this.GetValue());
        obj.SetTag(this.GetTag());
        return obj;
    }
}
