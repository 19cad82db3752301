using System.Collections;

/// <summary>
/// A black-and-white image: one bit a dot, row by row, with its height and width in dots.
/// </summary>
internal sealed class MonoBitmap
{
    private BitArray dots;
    private int height;
    private int width;

    public BitArray bbg() { return this.dots; }
    public void bbg(BitArray value) { this.dots = value; }

    public int bjd() { return this.height; }
    public void bbg(int value) { this.height = value; }

    public int bbh() { return this.width; }
    public void bbh(int value) { this.width = value; }
}
