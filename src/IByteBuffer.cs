using System;

/// <summary>
/// Byte access by index; disposal releases the underlying buffer.
/// </summary>
internal interface IByteBuffer : IDisposable {
    void ReadByte(int index, out byte value);
    
    void UpdateByte(int index, ref byte value);
}
