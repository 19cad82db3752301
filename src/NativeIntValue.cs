using System;

sealed class NativeIntValue : Record
{
    private IntPtr value;
    public NativeIntValue() : base(24)
    {

    }

    public IntPtr GetValue() { return this.value; }
    public void SetValue(IntPtr Param)
    {
        this.value = Param;
    }

    public override Record Clone ()
    {
        NativeIntValue obj = new NativeIntValue();
        obj.SetValue(this.GetValue());
        obj.SetTag(this.GetTag());
        return obj;
    }

    public override System.Object GetBoxedValue() { return GetValue(); }
    public override void SetBoxedValue(System.Object Param) { SetValue((IntPtr)Param); }
    public override Record ConvertFrom (Record obj)
    {
        this.SetTag(obj.GetTag());
        int kind = obj.GetKind();
        switch (kind)
        {
            case 24:
                {
                    SetValue(((NativeIntValue)obj).GetValue());
                    break;
                }
            case 7:
                {
                    SetValue((IntPtr)(int)((l)(object)obj).id());
                    break;
                }
            case 4:
                {
                    SetValue((IntPtr)(int)((Int16Value)(object)obj).GetValue());
                    break;
                }
            case 17:
                {
                    SetValue((IntPtr)((fe)(object)obj).arw());
                    break;
                }
            case 2:
                {
                    SetValue((IntPtr)(int)((ee)(object)obj).anq());
                    break;
                }
            case 0:
                {
                    SetValue((IntPtr)(int)((fg)(object)obj).asd());
                    break;
                }
            case 3:
                {
                    SetValue((IntPtr)(long)((t)(object)obj).jo());
                    break;
                }
            case 23:
                {
                    SetValue((IntPtr)((n)(object)obj).ij());
                    break;
                }
            case 16:
                {
                    SetValue((IntPtr)(long)((UInt64Value)(object)obj).GetValue());
                    break;
                }
            case 13:
                {
                    SetValue((IntPtr)((ObjectValue)obj).GetValue());
                    break;
                }
            case 21:
                {
                    SetValue((IntPtr)(long)((fb)(object)obj).arj());
                    break;
                }
            case 14:
                {
                    SetValue(new IntPtr(System.Convert.ToInt64((object)((bq)(object)obj).vu())));
                    break;
                }
            case 12:
                {
                    SetValue((IntPtr)(long)((ea)(object)obj).anm());
                    break;
                }
            case 1:
                {
                    dm source = (dm)(object)obj;
                    SetValue(source.bcf());
                    break;
                }
            default:
                throw new ArgumentOutOfRangeException();
        }
        return this;
    }
}
