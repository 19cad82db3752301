using System;


#pragma warning disable 0169
#pragma warning disable 0219

internal sealed class ArrayElement : bj
{
    Array array;
    long index;

    /// <summary>
    /// 10 is the type code that Assign checks, so that only another ArrayElement can be assigned to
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

    public override object GetValue()
    {
        // The index is a long. Array.GetValue throws when it is outside the array's bounds.
        return array.GetValue(index);
    }

    public override void SetValue(object value)
    {
        array.SetValue(value, index);
    }

    /// <summary>
    /// Throws ArgumentOutOfRangeException when the source's code is not 10.
    /// </summary>
    public override Record Assign(Record source)
    {
        this.rm(source.bdo());

        if (source.rm() == 10)
        {
            var other = (ArrayElement)source;
            this.SetArray(other.GetArray());
            this.SetIndex(other.GetIndex());
            this.qg(other.qg());
        }
        else
        {
            throw new ArgumentOutOfRangeException();
        }

        return this;
    }

    /// <summary>
    /// The copy shares the same Array instance, so changes made through one are visible through the
    /// other.
    /// </summary>
    public override Record Clone()
    {
        var sp = new ArrayElement();
        sp.SetArray(this.array);
        sp.SetIndex(this.index);
        sp.qg(this.qg());
        sp.rm(this.bdo());
        return sp;
    }

    public override bool IsEqual(bj other)
    {
        var element = (ArrayElement)other;
        // Elements are equal only when they point at the same array object, not one with equal
        // contents, and have the same index.
        return this.GetIndex() == element.GetIndex() && this.GetArray() == element.GetArray();
    }
}
