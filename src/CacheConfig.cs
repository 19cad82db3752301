/// <summary>
/// Sizes for BufferCache, read when it first initializes: slots, the first prune threshold, recent
/// blocks kept strongly, and bytes per slot buffer.
/// </summary>
internal sealed class CacheConfig
{
	private readonly int slotCount;

	private readonly int pruneThreshold;

	private readonly int recentCount;

	private readonly int bufferSize;

	public CacheConfig(int slotCount, int pruneThreshold, int recentCount, int bufferSize)
	{
		this.slotCount = slotCount;
		this.pruneThreshold = pruneThreshold;
		this.recentCount = recentCount;
		this.bufferSize = bufferSize;
	}

	public int GetSlotCount()
	{
		return slotCount;
	}

	public int GetPruneThreshold()
	{
		return pruneThreshold;
	}

	public int GetRecentCount()
	{
		return recentCount;
	}

	public int GetBufferSize()
	{
		return bufferSize;
	}
}
