using System;

sealed class de : Record
{
    private bool value;
    public de() : base(6)
    {

    }

    public bool akv() { return this.value; }
    public void akv(bool Param)
    {
        this.value = Param;
    }
    public override System.Object GetBoxedValue() { return akv(); }
    public override void SetBoxedValue(System.Object Param) { akv(Cast<bool>(Param)); }
    public override Record ConvertFrom (Record obj)
    {
        this.SetTag(obj.GetTag());
        if (obj.GetKind() == 6)
            akv(((de)obj).akv());
        else if (!(obj is OpaqueValue) && obj.GetBoxedValue() is IConvertible other)
            akv(Cast<bool>(other));
        else
            throw new ArgumentOutOfRangeException();
        return this;
    }

    public override Record Clone ()
    {
        de obj = new de();
        obj.akv(this.akv());
        obj.SetTag(this.GetTag());
        return obj;
    }
}
