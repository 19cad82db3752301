/*
 * Caches byte data two ways: a fixed pool of slots found by key, where Put overwrites the slot
 * with the oldest LastAccess, and a key-to-weak-reference map of blocks the garbage collector may
 * reclaim. Both are built lazily on the first Put or Store; until then TryGet and TryRead return
 * false. Slot work locks syncRoot and block work locks blockLock. A ring of recent blocks holds
 * strong references so recently used blocks stay alive.
 */
using System;
using System.Collections.Generic;
using System.Threading;

internal sealed partial class BufferCache
{
	private CacheSlot[] slots;

	/// <summary>
	/// Evicted keys map to null here instead of being removed, until Put purges them.
	/// </summary>
	private Dictionary<int, CacheSlot> slotIndex;

	private bool initialized;

	private CacheConfig config;

	private Dictionary<int, WeakReference> blocks;

	private object blockLock;

	private int pruneThreshold;

	private object[] recentBlocks;

	private int recentIndex;

	private readonly object syncRoot = new object();

	public BufferCache(CacheConfig cacheConfig)
	{
		config = cacheConfig;
	}

	private void EnsureInitialized()
	{
		// Double-checked: the Volatile.Write below comes last, so a thread that reads true sees
		// every field already assigned.
		if (Volatile.Read(ref initialized))
		{
			return;
		}
		lock (syncRoot)
		{
			if (Volatile.Read(ref initialized))
			{
				return;
			}
			slots = new CacheSlot[config.GetSlotCount()];
			for (int index = 0; index < config.GetSlotCount(); index++)
			{
				slots[index] = new CacheSlot();
			}
			slotIndex = new Dictionary<int, CacheSlot>();
			blocks = new Dictionary<int, WeakReference>();
			blockLock = new object();
			pruneThreshold = config.GetPruneThreshold();
			recentBlocks = new object[config.GetRecentCount()];
			Volatile.Write(ref initialized, true);
		}
	}

	public void Put(CacheSlot slot)
	{
		EnsureInitialized();
		lock (syncRoot)
		{
			CacheSlot entry;
			if (slotIndex.TryGetValue(slot.Key, out entry) && entry != null)
			{
				entry.LastAccess = slot.LastAccess;
				return;
			}
			// Ties keep the lowest index, e.g. access times [5, 2, 2] pick index 1.
			int oldestIndex = 0;
			DateTime oldest = slots[0].LastAccess;
			for (int index = 1; index < config.GetSlotCount(); index++)
			{
				if (slots[index].LastAccess < oldest)
				{
					oldestIndex = index;
					oldest = slots[index].LastAccess;
				}
			}
			entry = slots[oldestIndex];
			if (entry.Data == null)
			{
				entry.Data = new byte[config.GetBufferSize()];
			}
			else
			{
				slotIndex[entry.Key] = null;
			}
			CopySlot(slot, entry);
			slotIndex[entry.Key] = entry;
			// E.g. with 8 slots, null entries are purged once the index exceeds 16 keys.
			if (slotIndex.Count > config.GetSlotCount() * 2)
			{
				RemoveEmptyEntries();
			}
		}
	}

	private void RemoveEmptyEntries()
	{
		List<int> emptyKeys = new List<int>();
		foreach (KeyValuePair<int, CacheSlot> item in slotIndex)
		{
			if (item.Value == null)
			{
				emptyKeys.Add(item.Key);
			}
		}
		foreach (int key in emptyKeys)
		{
			slotIndex.Remove(key);
		}
	}

	public bool TryGet(int key, ref CacheSlot target)
	{
		if (!Volatile.Read(ref initialized))
		{
			return false;
		}
		lock (syncRoot)
		{
			CacheSlot value;
			if (slotIndex.TryGetValue(key, out value) && value != null)
			{
				CopySlot(value, target);
				return true;
			}
		}
		return false;
	}

	private void CopySlot(CacheSlot source, CacheSlot target)
	{
		// Stamping the source with the current time is how Put and TryGet mark an entry as
		// recently used; the target gets the same time.
		source.LastAccess = DateTime.UtcNow;
		target.Key = source.Key;
		target.State = source.State;
		target.LastAccess = source.LastAccess;
		Buffer.BlockCopy(source.Data, 0, target.Data, 0, config.GetBufferSize());
	}

	private void KeepAlive(object block)
	{
		for (int index = 0; index < recentBlocks.Length; index++)
		{
			if (recentBlocks[index] == block)
			{
				return;
			}
		}
		// With length 3 and recentIndex 2, this writes position 2 and wraps to 0.
		recentBlocks[recentIndex] = block;
		recentIndex++;
		if (recentIndex == recentBlocks.Length)
		{
			recentIndex = 0;
		}
	}

	private void PruneBlocks()
	{
		if (blocks.Count >= pruneThreshold)
		{
			Dictionary<int, WeakReference> alive = new Dictionary<int, WeakReference>();
			foreach (KeyValuePair<int, WeakReference> item in blocks)
			{
				if (item.Value.IsAlive)
				{
					alive.Add(item.Key, item.Value);
				}
			}
			blocks = alive;
			// E.g. 40 entries with 7 alive give a new threshold of 14; the floor is 10.
			pruneThreshold = Math.Max(alive.Count * 2, 10);
		}
	}

	public void Store(int key, byte[] data, int offset, int count, bool complete)
	{
		EnsureInitialized();
		lock (blockLock)
		{
			WeakReference value;
			Block block = null;
			if (blocks.TryGetValue(key, out value))
			{
				block = value.Target as Block;
			}
			// A live block is reloaded only when count exceeds its buffer length; pruning runs
			// only when a new block is added.
			if (block != null)
			{
				if (block.buffer.Length < count)
				{
					block.Load(data, offset, count, complete);
				}
			}
			else
			{
				PruneBlocks();
				block = new Block(data, offset, count, complete);
				blocks[key] = new WeakReference(block);
			}
			KeepAlive(block);
		}
	}

	public bool TryRead(int key, byte[] data, int offset, int count, out int read)
	{
		read = 0;
		if (!Volatile.Read(ref initialized))
		{
			return false;
		}
		lock (blockLock)
		{
			WeakReference value;
			if (!blocks.TryGetValue(key, out value))
			{
				return false;
			}
			Block block = value.Target as Block;
			if (block == null)
			{
				return false;
			}
			int length = block.buffer.Length;
			read = count;
			// A short block satisfies the read only when complete, e.g. count 100 against a
			// complete 60-byte block reads 60.
			if (length < count)
			{
				if (!block.isComplete)
				{
					return false;
				}
				read = length;
			}
			Buffer.BlockCopy(block.buffer, 0, data, offset, read);
			KeepAlive(block);
		}
		return true;
	}

	private sealed partial class Block
	{
		public byte[] buffer;

		public bool isComplete;

		public Block()
		{
		}

		public Block(byte[] source, int offset, int count, bool complete)
		{
			Load(source, offset, count, complete);
		}
	}
}
