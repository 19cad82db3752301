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
}
