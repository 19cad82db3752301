/*
 * A record of kind 15 holding a pointer-sized unsigned value. ConvertFrom accepts most numeric
 * record kinds, but boolean, signed byte, 16-bit signed and native signed sources reach the
 * default case and throw ArgumentOutOfRangeException.
 */
using System;

internal sealed class NativeUIntValue : Record
{
	private UIntPtr value;

	public NativeUIntValue()
		: base(15)
	{
	}

	public UIntPtr GetValue()
	{
		return value;
	}

	public void SetValue(UIntPtr newValue)
	{
		value = newValue;
	}

	public override Record Clone()
	{
		NativeUIntValue obj = new NativeUIntValue();
		obj.SetValue(value);
		obj.SetTag(GetTag());
		return obj;
	}

	public override object GetBoxedValue()
	{
		return GetValue();
	}

	public override void SetBoxedValue(object boxed)
	{
		// Only a boxed UIntPtr unboxes here; any other boxed type throws InvalidCastException.
		SetValue((UIntPtr)boxed);
	}

	public override Record ConvertFrom(Record source)
	{
		SetTag(source.GetTag());
		switch (source.GetKind())
		{
		case 15:
			SetValue(((NativeUIntValue)source).GetValue());
			break;
		case 7:
			SetValue((UIntPtr)(uint)((ByteValue)source).GetValue());
			break;
		case 17:
			// Signed values widen through ulong, so in an unchecked context a negative Int32 such
			// as -1 becomes 18446744073709551615 before the pointer conversion.
			SetValue((UIntPtr)(ulong)((Int32Value)source).GetValue());
			break;
		case 0:
			SetValue((UIntPtr)(uint)((UInt16Value)source).GetValue());
			break;
		case 3:
			SetValue((UIntPtr)(uint)((UInt32Value)source).GetValue());
			break;
		case 23:
			SetValue((UIntPtr)(ulong)((Int64Value)source).GetValue());
			break;
		case 16:
			SetValue((UIntPtr)((UInt64Value)source).GetValue());
			break;
		case 13:
			SetValue((UIntPtr)((ObjectValue)source).GetValue());
			break;
		case 21:
			SetValue((UIntPtr)(ulong)((SingleValue)source).GetValue());
			break;
		case 14:
			SetValue(new UIntPtr(Convert.ToUInt64(((EnumValue)source).GetValue())));
			break;
		case 12:
			SetValue((UIntPtr)(ulong)((DoubleValue)source).GetValue());
			break;
		default:
			throw new ArgumentOutOfRangeException();
		}
		return this;
	}
}
