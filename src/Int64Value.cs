using System;

sealed class Int64Value : Record
{
    private long value;
    public Int64Value() : base(23)
    {

    }

    public long GetValue() { return this.value; }
    public void SetValue(long value)
    {
        this.value = value;
    }
    public override System.Object GetBoxedValue() { return GetValue(); }
    public override void SetBoxedValue(System.Object boxed) { SetValue(Cast<long>(boxed)); }
    public override Record ConvertFrom (Record obj)
    {
        this.SetTag(obj.GetTag());
        // Kind 23 copies as is. Any other non-opaque source whose boxed value is IConvertible goes
        // through Cast, and anything else throws.
        if (obj.GetKind() == 23)
            SetValue(((Int64Value)obj).GetValue());
        else if (!(obj is OpaqueValue) && obj.GetBoxedValue() is IConvertible other)
            SetValue(Cast<long>(other));
        else
            throw new ArgumentOutOfRangeException();
        return this;
    }

    public override Record Clone ()
    {
        Int64Value obj = new Int64Value();
        obj.SetValue(this.GetValue());
        obj.SetTag(this.GetTag());
        return obj;
    }
}
