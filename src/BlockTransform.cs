/// <summary>
/// Reads, processes and writes one block through Bounds; the sizes are cached once after Init.
/// </summary>
internal sealed class BlockTransform : IBlockTransform {
    private Bounds transform;
    private readonly int blockSize;
    private readonly int outputSize;
    
    public BlockTransform(bool forward, TransformKey key) {
        this.transform = new Bounds();
        // Init must run before the sizes are queried, since they are read from the initialised
        // transform.
        this.transform.Init(forward, key);
        this.blockSize = transform.GetBlockSize();
        this.outputSize = transform.GetOutputSize();
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    public int BlockSize() {
        return this.blockSize;
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    public int OutputSize() {
        return this.outputSize;
    }
    
    public int TransformBlock(byte[] input, int inputOffset, int inputCount, byte[] output, int outputOffset) {
        DataBlock source = this.transform.ReadBlock(input, inputOffset, inputCount);
        DataBlock result = this.transform.Process(source);
        // Returns whatever count WriteBlock reports as written to output.
        return this.transform.WriteBlock(result, output, outputOffset);
    }
}
