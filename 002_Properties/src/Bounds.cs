sealed class Bounds
{
    private bm block;
    private int offset;
    private int length;
    private int limit;
    public Bounds() { }
}
