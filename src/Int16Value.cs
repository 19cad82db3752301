/*
 * A record of kind 4 holding a 16-bit signed value, filled from boxed objects or from other
 * records by kind code. Direct casts wrap out-of-range values in an unchecked context, e.g. int
 * 70000 becomes 4464, while Convert.ToInt16 throws OverflowException instead.
 */
using System;

internal sealed class Int16Value : Record
{
	private short value;

	public Int16Value()
		: base(4)
	{
	}

	public short GetValue()
	{
		return value;
	}

	public void SetValue(short newValue)
	{
		value = newValue;
	}

	public override object GetBoxedValue()
	{
		return GetValue();
	}

	public override void SetBoxedValue(object boxed)
	{
		// Floating values truncate toward zero, e.g. 2.9 gives 2; unlisted types go through
		// Convert.ToInt16.
		if (boxed is int)
		{
			SetValue((short)(int)boxed);
		}
		else if (boxed is long)
		{
			SetValue((short)(long)boxed);
		}
		else if (boxed is ushort)
		{
			SetValue((short)(ushort)boxed);
		}
		else if (boxed is uint)
		{
			SetValue((short)(uint)boxed);
		}
		else if (boxed is ulong)
		{
			SetValue((short)(ulong)boxed);
		}
		else if (boxed is float)
		{
			SetValue((short)(float)boxed);
		}
		else if (boxed is double)
		{
			SetValue((short)(double)boxed);
		}
		else
		{
			SetValue(Convert.ToInt16(boxed));
		}
	}

	public override Record Clone()
	{
		Int16Value obj = new Int16Value();
		obj.SetValue(value);
		obj.SetTag(GetTag());
		return obj;
	}

	public override Record ConvertFrom(Record source)
	{
		SetTag(source.GetTag());
		// Each kind code is cast to its matching record class, so a source whose kind and class
		// disagree throws InvalidCastException; unknown kinds throw ArgumentOutOfRangeException.
		switch (source.GetKind())
		{
		case 6:
			// Convert.ToByte maps true to 1 and false to 0.
			SetValue((short)Convert.ToByte(((BooleanValue)source).GetValue()));
			break;
		case 7:
			SetValue((short)((ByteValue)source).GetValue());
			break;
		case 2:
			SetValue((short)((SByteValue)source).GetValue());
			break;
		case 4:
			SetValue(((Int16Value)source).GetValue());
			break;
		case 17:
			SetValue((short)((Int32Value)source).GetValue());
			break;
		case 23:
			SetValue((short)((Int64Value)source).GetValue());
			break;
		case 14:
			SetValue(Convert.ToInt16(((EnumValue)source).GetValue()));
			break;
		case 0:
			SetValue((short)((UInt16Value)source).GetValue());
			break;
		case 3:
			SetValue((short)((UInt32Value)source).GetValue());
			break;
		case 16:
			SetValue((short)((UInt64Value)source).GetValue());
			break;
		case 12:
			SetValue((short)((DoubleValue)source).GetValue());
			break;
		case 21:
			SetValue((short)((SingleValue)source).GetValue());
			break;
		case 24:
			// Native integers narrow to int first, then to short.
			SetValue((short)(int)((NativeIntValue)source).GetValue());
			break;
		case 13:
			SetValue(Convert.ToInt16(((ObjectValue)source).GetValue()));
			break;
		default:
			throw new ArgumentOutOfRangeException();
		}
		return this;
	}
}
