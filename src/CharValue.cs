using System;

/// <summary>
/// Record holding a char, kind code 19.
/// </summary>
sealed class CharValue : Record
{
    private char value;
    public CharValue() : base(19)
    {

    }

    public char GetChar() { return this.value; }
    public void SetChar(char value)
    {
        this.value = value;
    }
    public override System.Object GetBoxedValue() { return GetChar(); }
    /// <summary>
    /// Convert.ToChar throws for a bool and for values outside the char range.
    /// </summary>
    public override void SetBoxedValue(System.Object boxed) { SetChar(System.Convert.ToChar(boxed)); }
    public override Record ConvertFrom (Record obj)
    {
        // The tag is set first, so it has already changed if a case throws.
        this.SetTag(obj.GetTag());
        switch (obj.GetKind())
        {
            case 6:
                {
                    // A bool becomes char 0 or 1.
                    SetChar((char)System.Convert.ToByte(((BooleanValue)obj).GetValue()));
                    break;
                }
            case 17:
                {
                    // Under default unchecked arithmetic, the integer casts keep only the low 16
                    // bits: 65601 becomes 'A' (65).
                    SetChar((char)((Int32Value)obj).GetValue());
                    break;
                }
            case 23:
                {
                    SetChar((char)((Int64Value)obj).GetValue());
                    break;
                }
            case 4:
                {
                    SetChar((char)((Int16Value)obj).GetValue());
                    break;
                }
            case 3:
                {
                    SetChar((char)((UInt32Value)obj).GetValue());
                    break;
                }
            case 16:
                {
                    SetChar((char)((UInt64Value)obj).GetValue());
                    break;
                }
            case 0:
                {
                    SetChar((char)((UInt16Value)obj).GetValue());
                    break;
                }
            case 24:
                {
                    // Native sizes go through int or uint first, then to char.
                    SetChar((char)(int)((NativeIntValue)obj).GetValue());
                    break;
                }
            case 15:
                {
                    SetChar((char)(uint)((NativeUIntValue)obj).GetValue());
                    break;
                }
            case 13:
                {
                    // Object and enum values go through Convert.ToChar, which throws on
                    // out-of-range or non-convertible values instead of truncating.
                    SetChar(System.Convert.ToChar(((ObjectValue)obj).GetValue()));
                    break;
                }
            case 2:
                {
                    SetChar((char)((SByteValue)obj).GetValue());
                    break;
                }
            case 7:
                {
                    SetChar((char)((ByteValue)obj).GetValue());
                    break;
                }
            case 19:
                {
                    SetChar(((CharValue)obj).GetChar());
                    break;
                }
            case 14:
                {
                    SetChar(System.Convert.ToChar(((EnumValue)obj).GetValue()));
                    break;
                }
            default:
                // Any kind not listed, including floating point and strings, is rejected.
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
