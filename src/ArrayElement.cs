/*
 * Exposes one slot of an array as a typed value: GetValue and SetValue read and write the array at
 * the stored index, so the element holds a reference to the array rather than a copy of the item.
 * ConvertFrom and Clone copy the array reference, index, source type and tag, so the source and
 * the result point at the same array slot.
 */
using System;


#pragma warning disable 0169
#pragma warning disable 0219

internal sealed class ArrayElement : TypedValue
{
    Array array;
    long index;

    /// <summary>
    /// 10 is the type code that ConvertFrom checks, so that only another ArrayElement can be assigned to
    /// this one.
    /// </summary>
    public ArrayElement() : base(10)
    {

    }

    public Array GetArray()
    {
        return array;
    }

    public void SetArray(Array value)
    {
        array = value;
    }

    public long GetIndex()
    {
        return index;
    }

    public void SetIndex(long value)
    {
        index = value;
    }

    /// <summary>
    /// Throws a NullReferenceException if SetArray was never called, and an exception from
    /// Array.GetValue if the index is outside the array; nothing here checks first.
    /// </summary>
    public override object GetValue()
    {
        return array.GetValue(index);
    }

    public override void SetValue(object value)
    {
        array.SetValue(value, index);
    }

    public override Record ConvertFrom(Record source)
    {
        this.SetTag(source.GetTag());

        // The tag has already been copied by this point, so a source of any other kind changes the
        // tag and then throws.
        if (source.GetKind() == 10)
        {
            var other = (ArrayElement)source;
            this.SetArray(other.GetArray());
            this.SetIndex(other.GetIndex());
            this.SourceType(other.SourceType());
        }
        else
        {
            throw new ArgumentOutOfRangeException();
        }

        return this;
    }

    public override Record Clone()
    {
        var copy = new ArrayElement();
        copy.SetArray(this.array);
        copy.SetIndex(this.index);
        copy.SourceType(this.SourceType());
        copy.SetTag(this.GetTag());
        return copy;
    }

    public override bool IsCompatible(TypedValue other)
    {
        // The cast throws InvalidCastException when other is not an ArrayElement; arrays are
        // compared by reference, so two different arrays with equal contents are not compatible.
        var element = (ArrayElement)other;
        return this.GetIndex() == element.GetIndex() && this.GetArray() == element.GetArray();
    }
}
