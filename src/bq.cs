using System;

sealed class bq : Record
{
    private Enum value;
    public bq() : base(14)
    {

    }

    public Enum vu() { return this.value; }
    public void vu(Enum Param)
    {
        this.value = Param;
    }
    public override System.Object GetBoxedValue() { return vu(); }
    public override void SetBoxedValue(System.Object Param) { vu((Enum)Param); }
    public override Record ConvertFrom (Record obj)
    {
        this.SetTag(obj.GetTag());
        if (obj.GetKind() == 14)
            vu(((bq)obj).vu());
        else
            throw new ArgumentOutOfRangeException();
        return this;
    }

    public override Record Clone ()
    {
        bq obj = new bq();
        obj.vu(this.vu());
        obj.SetTag(this.GetTag());
        return obj;
    }
}
