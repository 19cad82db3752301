using System;

sealed class SByteValue : Record
{
    private sbyte value;
    /// <summary>
    /// Kind 2 equals TypeHelper's code for sbyte.
    /// </summary>
    public SByteValue() : base(2)
    {

    }

    public sbyte GetValue() { return this.value; }
    public void SetValue(sbyte value)
    {
        this.value = value;
    }
    public override System.Object GetBoxedValue() { return GetValue(); }
    public override void SetBoxedValue(System.Object boxed) { SetValue(Cast<sbyte>(boxed)); }
    public override Record ConvertFrom (Record obj)
    {
        // The tag is copied before conversion, so it changes even when the conversion throws.
        this.SetTag(obj.GetTag());
        // Other kinds convert by a wrapping cast, so an int 200 becomes -56.
        if (obj.GetKind() == 2)
            SetValue(((SByteValue)obj).GetValue());
        else if (!(obj is OpaqueValue) && obj.GetBoxedValue() is IConvertible other)
            SetValue(Cast<sbyte>(other));
        else
            throw new ArgumentOutOfRangeException();
        return this;
    }

    public override Record Clone ()
    {
        SByteValue obj = new SByteValue();
        obj.SetValue(this.GetValue());
        obj.SetTag(this.GetTag());
        return obj;
    }
}
