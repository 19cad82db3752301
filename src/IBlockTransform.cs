/// <summary>
/// Contract for a block transform reporting its input and output block sizes.
/// </summary>
internal interface IBlockTransform {
    int BlockSize();
    
    int OutputSize();
    
    int TransformBlock(byte[] input, int inputOffset, int inputCount, byte[] output, int outputOffset);
}
