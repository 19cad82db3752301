using System;

sealed class SingleValue : Record
{
    private float value;
    public SingleValue() : base(21)
    {

    }

    public float GetValue() { return this.value; }
    public void SetValue(float value)
    {
        this.value = value;
    }
    public override System.Object GetBoxedValue() { return GetValue(); }
    public override void SetBoxedValue(System.Object boxed) { SetValue(Cast<float>(boxed)); }
    public override Record ConvertFrom (Record obj)
    {
        this.SetTag(obj.GetTag());
        if (obj.GetKind() == 21)
            SetValue(((SingleValue)obj).GetValue());
        else if (!(obj is OpaqueValue) && obj.GetBoxedValue() is IConvertible other)
            SetValue(Cast<float>(other));
        else
            throw new ArgumentOutOfRangeException();
        return this;
    }

    public override Record Clone ()
    {
        SingleValue obj = new SingleValue();
        obj.SetValue(this.GetValue());
        obj.SetTag(this.GetTag());
        return obj;
    }
}
