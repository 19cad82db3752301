using System;

sealed class DoubleValue : Record
{
    private double value;
    public DoubleValue() : base(12)
    {

    }

    public double GetValue() { return this.value; }
    public void SetValue(double value)
    {
        this.value = value;
    }
    public override System.Object GetBoxedValue() { return GetValue(); }
    public override void SetBoxedValue(System.Object boxed) { SetValue(Cast<double>(boxed)); }
    public override Record ConvertFrom (Record obj)
    {
        this.SetTag(obj.GetTag());
        // Kind 12 is this type's own kind from the constructor, so a same-type source is copied as
        // is. Opaque values and sources whose boxed value is not IConvertible throw.
        if (obj.GetKind() == 12)
            SetValue(((DoubleValue)obj).GetValue());
        else if (!(obj is OpaqueValue) && obj.GetBoxedValue() is IConvertible other)
            SetValue(Cast<double>(other));
        else
            throw new ArgumentOutOfRangeException();
        return this;
    }

    public override Record Clone ()
    {
        DoubleValue obj = new DoubleValue();
        obj.SetValue(this.GetValue());
        obj.SetTag(this.GetTag());
        return obj;
    }
}
