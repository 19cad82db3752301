using System;

/// <summary>
/// The root of the runtime values: a kind code fixed by each class, and a tag that the values
/// copy from one another.
/// </summary>
internal abstract class Record
{
	private readonly int kind;

	private int tag;

	public Record(int kind)
	{
		this.kind = kind;
	}

	public int GetKind()
	{
		return kind;
	}

	public int GetTag()
	{
		return tag;
	}

	public void SetTag(int newTag)
	{
		tag = newTag;
	}

	public abstract object GetBoxedValue();

	public abstract void SetBoxedValue(object boxed);

	public abstract Record ConvertFrom(Record source);

	public abstract Record Clone();

	/// <summary>
	/// Converts a boxed value as a C# cast does: a floating value truncates toward zero, a narrowed
	/// integer wraps, a bool gives 1 or 0 and a char its code; System.Convert does the rest.
	/// </summary>
	protected static T Cast<T>(object boxed)
	{
		if (boxed is bool flag)
		{
			boxed = flag ? 1 : 0;
		}
		else if (boxed is char code)
		{
			boxed = (int)code;
		}
		TypeCode target = Type.GetTypeCode(typeof(T));
		TypeCode from = Convert.GetTypeCode(boxed);
		if (target < TypeCode.Char || target > TypeCode.UInt64 || from < TypeCode.SByte || from > TypeCode.Double)
		{
			return boxed == null ? default : (T)Convert.ChangeType(boxed, typeof(T));
		}
		ulong bits = from == TypeCode.Single || from == TypeCode.Double ? (ulong)(long)Convert.ToDouble(boxed)
			: from == TypeCode.Byte || from == TypeCode.UInt16 || from == TypeCode.UInt32 || from == TypeCode.UInt64 ? Convert.ToUInt64(boxed)
			: (ulong)Convert.ToInt64(boxed);
		object narrowed = target switch
		{
			TypeCode.Char => (char)bits,
			TypeCode.SByte => (sbyte)bits,
			TypeCode.Byte => (byte)bits,
			TypeCode.Int16 => (short)bits,
			TypeCode.UInt16 => (ushort)bits,
			TypeCode.Int32 => (int)bits,
			TypeCode.UInt32 => (uint)bits,
			TypeCode.Int64 => (long)bits,
			_ => bits,
		};
		return (T)narrowed;
	}
}
