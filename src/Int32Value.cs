using System;

sealed class Int32Value : Record
{
    private int value;
    public Int32Value() : base(17)
    {

    }

    public int GetValue() { return this.value; }
    public void SetValue(int value)
    {
        this.value = value;
    }
    public override System.Object GetBoxedValue() { return GetValue(); }
    public override void SetBoxedValue(System.Object boxed) { SetValue(Cast<int>(boxed)); }
    public override Record ConvertFrom (Record obj)
    {
        this.SetTag(obj.GetTag());
        // Kind 17 copies as is. Any other non-opaque source whose boxed value is IConvertible goes
        // through Cast, and anything else throws.
        if (obj.GetKind() == 17)
            SetValue(((Int32Value)obj).GetValue());
        else if (!(obj is OpaqueValue) && obj.GetBoxedValue() is IConvertible other)
            SetValue(Cast<int>(other));
        else
            throw new ArgumentOutOfRangeException();
        return this;
    }

    public override Record Clone ()
    {
        Int32Value obj = new Int32Value();
        obj.SetValue(this.GetValue());
        obj.SetTag(this.GetTag());
        return obj;
    }
}
