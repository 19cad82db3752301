using System;

sealed class ObjectValue : Record
{
    private object value;
    public ObjectValue() : base(13)
    {

    }

    public object GetValue() { return this.value; }
    public void SetValue(object value)
    {
        this.value = value;
    }
    public override System.Object GetBoxedValue() { return GetValue(); }
    public override void SetBoxedValue(System.Object boxed) { SetValue(boxed); }
    /// <summary>
    /// There is no kind switch here: any kind is accepted by storing the source's boxed value.
    /// </summary>
    public override Record ConvertFrom (Record obj)
    {
        this.SetTag(obj.GetTag());
        SetValue(obj.GetBoxedValue());
        return this;
    }

    /// <summary>
    /// The clone holds the same object reference as this record.
    /// </summary>
    public override Record Clone ()
    {
        ObjectValue obj = new ObjectValue();
        obj.SetValue(this.GetValue());
        obj.SetTag(this.GetTag());
        return obj;
    }
}
