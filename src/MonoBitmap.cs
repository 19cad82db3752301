using System.Collections;

/// <summary>
/// A black-and-white image: one bit a dot, row by row, with its height and width in dots.
/// </summary>
internal sealed class MonoBitmap
{
    private BitArray dots;
    private int height;
    private int width;

    public BitArray GetDots() { return this.dots; }
    public void SetDots(BitArray value) { this.dots = value; }

    public int GetHeight() { return this.height; }
    public void SetHeight(int value) { this.height = value; }

    public int GetWidth() { return this.width; }
    public void SetWidth(int value) { this.width = value; }
}
