using System;

internal sealed partial class BufferCache
{
	private sealed partial class Block
	{
		/// <summary>
		/// Replaces the buffer with a fresh copy of count bytes, so later changes to source do not
		/// reach the block.
		/// </summary>
		public void Load(byte[] source, int offset, int count, bool complete)
		{
			buffer = new byte[count];
			Buffer.BlockCopy(source, offset, buffer, 0, count);
			isComplete = complete;
		}
	}
}
