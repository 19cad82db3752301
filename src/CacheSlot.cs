using System;

/// <summary>
/// Data must hold at least the configured buffer size, because CopySlot copies that many bytes.
/// </summary>
internal sealed class CacheSlot
{
	public int Key;

	public int State;

	public DateTime LastAccess;

	public byte[] Data;
}
