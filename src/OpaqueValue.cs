/*
 * Base for records with no boxed form: both boxed accessors throw InvalidOperationException.
 */
using System;

internal abstract class OpaqueValue : Record
{
	public OpaqueValue(int kind)
		: base(kind)
	{
	}

	public override object GetBoxedValue()
	{
		throw new InvalidOperationException();
	}

	public override void SetBoxedValue(object boxed)
	{
		throw new InvalidOperationException();
	}
}
