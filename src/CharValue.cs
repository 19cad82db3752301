using System;

sealed class CharValue : Record
{
    private char value;
    public CharValue() : base(19)
    {

    }

    public char GetChar() { return this.value; }
    public void SetChar(char Param)
    {
        this.value = Param;
    }
    public override System.Object GetBoxedValue() { return GetChar(); }
    public override void SetBoxedValue(System.Object Param) { SetChar(System.Convert.ToChar(Param)); }
    public override Record ConvertFrom (Record obj)
    {
        this.SetTag(obj.GetTag());
        switch (obj.GetKind())
        {
            case 6:
                {
                    SetChar((char)System.Convert.ToByte(((de)(object)obj).akv()));
                    break;
                }
            case 17:
                {
                    SetChar((char)((fe)(object)obj).arw());
                    break;
                }
            case 23:
                {
                    SetChar((char)((n)(object)obj).ij());
                    break;
                }
            case 4:
                {
                    SetChar((char)((Int16Value)(object)obj).GetValue());
                    break;
                }
            case 3:
                {
                    SetChar((char)((t)(object)obj).jo());
                    break;
                }
            case 16:
                {
                    SetChar((char)((UInt64Value)(object)obj).GetValue());
                    break;
                }
            case 0:
                {
                    SetChar((char)((fg)(object)obj).asd());
                    break;
                }
            case 24:
                {
                    SetChar((char)(int)((NativeIntValue)obj).GetValue());
                    break;
                }
            case 15:
                {
                    SetChar((char)(uint)(System.UIntPtr)((NativeUIntValue)(object)obj).GetValue());
                    break;
                }
            case 13:
                {
                    SetChar(System.Convert.ToChar(((ObjectValue)obj).GetValue()));
                    break;
                }
            case 2:
                {
                    SetChar((char)((ee)(object)obj).anq());
                    break;
                }
            case 7:
                {
                    SetChar((char)((l)(object)obj).id());
                    break;
                }
            case 19:
                {
                    SetChar(((CharValue)obj).GetChar());
                    break;
                }
            case 14:
                {
                    SetChar(System.Convert.ToChar((object)((bq)(object)obj).vu()));
                    break;
                }
            default:
                throw new ArgumentOutOfRangeException();
        }
        return this;
    }

    public override Record Clone ()
    {
        CharValue obj = new CharValue();
        obj.SetChar(this.GetChar());
        obj.SetTag(this.GetTag());
        return obj;
    }
}
