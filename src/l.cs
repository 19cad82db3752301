using System;

sealed class l : Record
{
    private byte value;
    public l() : base(7)
    {

    }

    public byte id() { return this.value; }
    public void id(byte Param)
    {
        this.value = Param;
    }
    public override System.Object GetBoxedValue() { return id(); }
    public override void SetBoxedValue(System.Object Param) { id(Cast<byte>(Param)); }
    public override Record ConvertFrom (Record obj)
    {
        this.SetTag(obj.GetTag());
        if (obj.GetKind() == 7)
            id(((l)obj).id());
        else if (!(obj is OpaqueValue) && obj.GetBoxedValue() is IConvertible other)
            id(Cast<byte>(other));
        else
            throw new ArgumentOutOfRangeException();
        return this;
    }

    public override Record Clone ()
    {
        l obj = new l();
        obj.id(this.id());
        obj.SetTag(this.GetTag());
        return obj;
    }
}
