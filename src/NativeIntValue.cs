using System;

/// <summary>
/// A record of kind 24 that holds a native-size signed integer. ConvertFrom brings other kinds into
/// it.
/// </summary>
sealed class NativeIntValue : Record
{
    private IntPtr value;
    public NativeIntValue() : base(24)
    {

    }

    public IntPtr GetValue() { return this.value; }
    public void SetValue(IntPtr value)
    {
        this.value = value;
    }

    public override Record Clone ()
    {
        NativeIntValue obj = new NativeIntValue();
        obj.SetValue(this.GetValue());
        obj.SetTag(this.GetTag());
        return obj;
    }

    public override System.Object GetBoxedValue() { return GetValue(); }
    public override void SetBoxedValue(System.Object boxed) { SetValue((IntPtr)boxed); }
    /// <summary>
    /// The tag is copied before the kind is checked, so an unlisted kind throws
    /// ArgumentOutOfRangeException with the tag already changed. Each case casts the source to the
    /// class that matches its kind code.
    /// </summary>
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
                    SetValue((IntPtr)(int)((ByteValue)obj).GetValue());
                    break;
                }
            case 4:
                {
                    SetValue((IntPtr)(int)((Int16Value)obj).GetValue());
                    break;
                }
            case 17:
                {
                    SetValue((IntPtr)((Int32Value)obj).GetValue());
                    break;
                }
            case 2:
                {
                    SetValue((IntPtr)(int)((SByteValue)obj).GetValue());
                    break;
                }
            case 0:
                {
                    SetValue((IntPtr)(int)((UInt16Value)obj).GetValue());
                    break;
                }
            case 3:
                {
                    // Going through long keeps UInt32 values above int.MaxValue positive. In a
                    // 32-bit process the IntPtr conversion throws OverflowException for them.
                    SetValue((IntPtr)(long)((UInt32Value)obj).GetValue());
                    break;
                }
            case 23:
                {
                    SetValue((IntPtr)((Int64Value)obj).GetValue());
                    break;
                }
            case 16:
                {
                    SetValue((IntPtr)(long)((UInt64Value)obj).GetValue());
                    break;
                }
            case 13:
                {
                    SetValue((IntPtr)((ObjectValue)obj).GetValue());
                    break;
                }
            case 21:
                {
                    // Casting a float to long drops the fraction toward zero, so 2.9 gives 2 and
                    // -2.9 gives -2.
                    SetValue((IntPtr)(long)((SingleValue)obj).GetValue());
                    break;
                }
            case 14:
                {
                    // Convert.ToInt64 takes the boxed enum whatever its underlying type is.
                    SetValue(new IntPtr(System.Convert.ToInt64(((EnumValue)obj).GetValue())));
                    break;
                }
            case 12:
                {
                    SetValue((IntPtr)(long)((DoubleValue)obj).GetValue());
                    break;
                }
            case 1:
                {
                    PointerValue source = (PointerValue)obj;
                    SetValue(source.GetValue());
                    break;
                }
            default:
                throw new ArgumentOutOfRangeException();
        }
        return this;
    }
}
