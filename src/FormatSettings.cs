using System;
using System.Diagnostics.CodeAnalysis;

sealed class FormatSettings: IEquatable<FormatSettings>
{
    private int limit = 0xff;

    private int width = 12;

    private int height = 96;

    private int depth = 10;

    private int scale = 4;

    public FormatSettings() { }

    private static readonly FormatSettings defaultInstance = new FormatSettings();

    public int GetLimit() { return this.limit; }
    public void SetLimit(int value)
    {
        this.limit = value;
    }

    public int GetWidth() { return this.width; }
    public void SetWidth(int value)
    {
        this.width = value;
    }

    public int GetHeight() { return this.height; }
    public void SetHeight(int value)
    {
        this.height = value;
    }

    public int GetDepth() { return this.depth; }
    public void SetDepth(int value)
    {
        this.depth = value;
    }

    public int GetScale() { return this.scale; }
    public void SetScale(int value)
    {
        this.scale = value;
    }

    public static FormatSettings GetDefault() { return defaultInstance; }



    /// <summary>
    /// Determines whether the specified variable is equal to the current variable.
    /// </summary>
    /// 
    /// <returns>
    /// True if the specified variable is equal to the current variable; otherwise, false.
    /// </returns>
    /// <param name="obj">A variable to compare with the current variable.</param>
    public override bool Equals(object obj)
    {
        return AreEqual(this, obj as FormatSettings);
    }

    public bool Equals(FormatSettings variable)
    {
        return AreEqual(this, variable);
    }

    public static bool AreEqual(FormatSettings left, FormatSettings right)
    {
        if (object.ReferenceEquals(left, right))
        {
            return true;
        }

        if (left == null || right == null)
        {
            return false;
        }

        return left.GetLimit() == right.GetLimit() &&
                left.GetWidth() == right.GetWidth() &&
                left.GetHeight() == right.GetHeight() &&
                left.GetDepth() == right.GetDepth() &&
                left.GetScale() == right.GetScale();
    }

    /// <summary>
    /// Serves as the default hash function. 
    /// </summary>
    /// 
    /// <returns>
    /// A hash code for the current variable.
    /// </returns>
    public override int GetHashCode()
    {
        return ((((-8832819 + this.GetLimit().GetHashCode()) * -1521134295 + this.GetWidth().GetHashCode()) * -1521134295 + this.GetHeight().GetHashCode()) * -1521134295 + this.GetDepth().GetHashCode()) * -1521134295 + this.GetScale().GetHashCode();
    }
}
