using System;

sealed class ObjectValue : g
{
    private object value;
    public ObjectValue() : base(13)
    {

    }

    public object GetValue() { return this.value; }
    public void SetValue(object Param)
    {
        this.value = Param;
    }
    public override System.Object __n1141721ee66349d24911741a() { return GetValue(); }
    public override void __n1141721ee66349d24911741a(System.Object Param) { SetValue(Param); }
    public override g __n1141721ee66349d24911741a (g obj)
    {
        this.ha(obj.aym());
        SetValue(obj.__n1141721ee66349d24911741a());
        return this;
    }

    public override g __nb73f3eaa1d12a352bb749bac ()
    {
        ObjectValue obj = new ObjectValue();
        obj.SetValue(this.GetValue());
        obj.ha(this.aym());
        return obj;
    }
}
