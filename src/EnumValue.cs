using System;

sealed class EnumValue : Record
{
    private Enum value;
    public EnumValue() : base(14)
    {

    }

    public Enum GetValue() { return this.value; }
    public void SetValue(Enum value)
    {
        this.value = value;
    }
    public override System.Object GetBoxedValue() { return GetValue(); }
    public override void SetBoxedValue(System.Object boxed) { SetValue((Enum)boxed); }
    public override Record ConvertFrom (Record obj)
    {
        this.SetTag(obj.GetTag());
        // Only another EnumValue (kind 14) converts. Every other kind throws, unlike the numeric
        // records, which accept any IConvertible source.
        if (obj.GetKind() == 14)
            SetValue(((EnumValue)obj).GetValue());
        else
            throw new ArgumentOutOfRangeException();
        return this;
    }

    public override Record Clone ()
    {
        EnumValue obj = new EnumValue();
        obj.SetValue(this.GetValue());
        obj.SetTag(this.GetTag());
        return obj;
    }
}
