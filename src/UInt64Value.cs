/*
 * A record of kind 16 holding an unsigned 64-bit value, filled from boxed objects or from other
 * records by kind code. Signed sources wrap in an unchecked context, e.g. int -1 becomes
 * 18446744073709551615, while values routed through Convert.ToUInt64 throw OverflowException when
 * negative.
 */
using System;

internal sealed class UInt64Value : Record
{
	private ulong value;

	public UInt64Value()
		: base(16)
	{
	}

	public ulong GetValue()
	{
		return value;
	}

	public void SetValue(ulong newValue)
	{
		value = newValue;
	}

	public override object GetBoxedValue()
	{
		return GetValue();
	}

	public override void SetBoxedValue(object boxed)
	{
		// Short, int, long and floating types are cast directly; floats truncate toward zero.
		if (boxed is short)
		{
			SetValue((ulong)(short)boxed);
		}
		else if (boxed is int)
		{
			SetValue((ulong)(int)boxed);
		}
		else if (boxed is long)
		{
			SetValue((ulong)(long)boxed);
		}
		else if (boxed is float)
		{
			SetValue((ulong)(float)boxed);
		}
		else if (boxed is double)
		{
			SetValue((ulong)(double)boxed);
		}
		else
		{
			SetValue(Convert.ToUInt64(boxed));
		}
	}

	public override Record Clone()
	{
		UInt64Value obj = new UInt64Value();
		obj.SetValue(value);
		obj.SetTag(GetTag());
		return obj;
	}

	public override Record ConvertFrom(Record source)
	{
		SetTag(source.GetTag());
		// Each kind code is cast to its matching record class; unknown kinds throw
		// ArgumentOutOfRangeException.
		switch (source.GetKind())
		{
		case 6:
			SetValue((ulong)Convert.ToByte(((BooleanValue)source).GetValue()));
			break;
		case 7:
			SetValue((ulong)((ByteValue)source).GetValue());
			break;
		case 4:
			SetValue((ulong)((Int16Value)source).GetValue());
			break;
		case 17:
			SetValue((ulong)((Int32Value)source).GetValue());
			break;
		case 2:
			SetValue((ulong)((SByteValue)source).GetValue());
			break;
		case 0:
			SetValue((ulong)((UInt16Value)source).GetValue());
			break;
		case 3:
			SetValue((ulong)((UInt32Value)source).GetValue());
			break;
		case 23:
			SetValue((ulong)((Int64Value)source).GetValue());
			break;
		case 16:
			SetValue(((UInt64Value)source).GetValue());
			break;
		case 14:
			SetValue(Convert.ToUInt64(((EnumValue)source).GetValue()));
			break;
		case 13:
			SetValue(Convert.ToUInt64(((ObjectValue)source).GetValue()));
			break;
		case 24:
			// Native integers go through long, so negative values sign-extend before the unsigned
			// cast.
			SetValue((ulong)(long)((NativeIntValue)source).GetValue());
			break;
		case 15:
			// Native unsigned sources widen directly with no change in value.
			SetValue((ulong)((NativeUIntValue)source).GetValue());
			break;
		case 21:
			SetValue((ulong)((SingleValue)source).GetValue());
			break;
		case 12:
			SetValue((ulong)((DoubleValue)source).GetValue());
			break;
		default:
			throw new ArgumentOutOfRangeException();
		}
		return this;
	}
}
