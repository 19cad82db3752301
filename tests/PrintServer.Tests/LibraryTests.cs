using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Newtonsoft.Json.Linq;
using Xunit;

public class LibraryTests
{
    private static readonly int[] Primes = { 2, 3, 5, 7, 11 };

    /// <summary>
    /// Amounts are spelled in Indonesian; the 0.5 rupiah becomes 50 sen. The double space before
    /// "lima puluh sen" is part of the expected text.
    /// </summary>
    [Theory]
    [InlineData(1000, "seribu rupiah")]
    [InlineData(21, "dua puluh satu rupiah")]
    [InlineData(15, "lima belas rupiah")]
    [InlineData(11, "sebelas rupiah")]
    [InlineData(10, "sepuluh rupiah")]
    [InlineData(100, "seratus rupiah")]
    [InlineData(1250000.5, "satu juta dua ratus lima puluh ribu rupiah  lima puluh sen")]
    public void ToWordsSpellsRupiahAndSen(double amount, string expected)
    {
        Assert.Equal(expected, NumberToWords.ToWords(amount));
    }

    [Fact]
    public void RegistryStoreWritesReadsCountsAndDeletesByUpperCaseName()
    {
        var store = new RegistryStore();
        // A new GUID-named subkey on every run keeps runs apart; finally removes the whole tree.
        store.SetSubKeyPath(@"SOFTWARE\PrintServerTest_" + Guid.NewGuid().ToString("N"));
        try
        {
            Assert.True(store.WriteValue("port", "8080"));
            // Written as "port" and read as "PORT", since registry value names match without
            // regard to case.
            Assert.Equal("8080", store.ReadValue("PORT"));
            Assert.Equal(1, store.GetValueCount());
            Assert.True(store.DeleteValue("port"));
            Assert.Equal(0, store.GetValueCount());
            Assert.Null(store.ReadValue("port"));

            // A second delete fails and is reported through Logger.WriteLog.
            Assert.False(store.DeleteValue("port"));
            // The failed delete is logged to logs/log.txt beside the test binaries, and the
            // message holds the subkey path.
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs", "log.txt");
            Assert.Contains(store.GetSubKeyPath(), File.ReadAllText(log));
        }
        finally
        {
            Assert.True(store.DeleteKeyTree());
        }
    }

    private static CacheSlot Slot(int key, byte fill)
    {
        // Key, State and every Data byte share one number, so a slot read back shows which Put
        // stored it.
        return new CacheSlot { Key = key, State = fill, Data = Enumerable.Repeat(fill, 4).ToArray() };
    }

    [Fact]
    public void BufferCachePutEvictsTheLeastRecentlyUsedSlot()
    {
        var cache = new BufferCache(new CacheConfig(2, 10, 2, 4));
        var target = new CacheSlot { Data = new byte[4] };
        cache.Put(Slot(1, 1));
        // The sleeps space out the use times so the least recent slot is clear. Reading key 1
        // leaves key 2 the oldest.
        Thread.Sleep(20);
        cache.Put(Slot(2, 2));
        Thread.Sleep(20);
        Assert.True(cache.TryGet(1, ref target));
        Thread.Sleep(20);
        cache.Put(Slot(3, 3));

        // Put(3) evicted key 2; key 1 stayed because TryGet had refreshed it.
        Assert.False(cache.TryGet(2, ref target));
        Assert.True(cache.TryGet(3, ref target));
        // TryGet fills target with the stored slot's Key, State and Data.
        Assert.Equal(3, target.Key);
        Assert.Equal(3, target.State);
        Assert.Equal(new byte[] { 3, 3, 3, 3 }, target.Data);
        Assert.True(cache.TryGet(1, ref target));
        Assert.Equal(new byte[] { 1, 1, 1, 1 }, target.Data);
    }

    [Fact]
    public void BufferCacheServesCompleteAndPartialBlocks()
    {
        var cache = new BufferCache(new CacheConfig(2, 10, 4, 4));
        byte[] source = { 1, 2, 3, 4, 5 };
        byte[] read = new byte[8];
        int count;

        // Stores source[1..3], which is 2, 3, 4. A read of up to 8 succeeds and reports the 3
        // stored bytes.
        cache.Store(1, source, 1, 3, true);
        Assert.True(cache.TryRead(1, read, 0, 8, out count));
        Assert.Equal(3, count);
        Assert.Equal(new byte[] { 2, 3, 4 }, read.Take(3));

        cache.Store(2, source, 0, 2, false);
        // The block stored with false is partial: a read of 4 fails, while a read of 2 at offset 2
        // succeeds and leaves read as 2, 3, 1, 2.
        Assert.False(cache.TryRead(2, read, 0, 4, out count));
        Assert.True(cache.TryRead(2, read, 2, 2, out count));
        Assert.Equal(new byte[] { 2, 3, 1, 2 }, read.Take(4));

        // A longer store replaces the partial block.
        cache.Store(2, source, 0, 5, true);
        Assert.True(cache.TryRead(2, read, 0, 8, out count));
        Assert.Equal(source, read.Take(count));
    }

    /// <summary>
    /// Bit 0 of kind drives the first flag and bit 1 the second, so 3 sets both.
    /// </summary>
    [Theory]
    [InlineData(0, false, false)]
    [InlineData(1, true, false)]
    [InlineData(2, false, true)]
    [InlineData(3, true, true)]
    public void DescriptorFlagsFollowKind(byte kind, bool first, bool second)
    {
        var descriptor = new Descriptor();
        descriptor.SetKind(kind);
        Assert.Equal(first, descriptor.IsFirstFlagSet());
        Assert.Equal(second, descriptor.IsSecondFlagSet());
    }

    [Fact]
    public void FormatSettingsCompareByValue()
    {
        var settings = new FormatSettings();
        // A new instance equals the default one and has the same hash; two nulls compare equal.
        Assert.True(settings.Equals(FormatSettings.GetDefault()));
        Assert.Equal(FormatSettings.GetDefault().GetHashCode(), settings.GetHashCode());
        Assert.False(settings.Equals((object)null));
        Assert.True(FormatSettings.AreEqual(null, null));

        // Changing the scale breaks equality and here also changes the hash.
        settings.SetScale(5);
        Assert.False(settings.Equals(FormatSettings.GetDefault()));
        Assert.NotEqual(FormatSettings.GetDefault().GetHashCode(), settings.GetHashCode());
    }

    [Fact]
    public void ProgramIsNotPartiallyTrusted()
    {
        Assert.False(PartialTrustDetector.IsPartiallyTrusted());
    }

    [Fact]
    public void ArrayInitializerFillsFromFieldData()
    {
        // Primes' constants sit in a compiler-made field of <PrivateImplementationDetails>.
        FieldInfo[] fields = typeof(LibraryTests).Assembly.GetType("<PrivateImplementationDetails>")
            .GetFields(BindingFlags.NonPublic | BindingFlags.Static)
            .Where(f => f.FieldType.IsValueType && Marshal.SizeOf(f.FieldType) == 20).ToArray();
        // A 5-int array is 20 bytes, so only fields of that size are tried. Any field that fills
        // the array with Primes passes.
        Assert.Contains(fields, f =>
        {
            var array = new int[5];
            ArrayInitializer.InitializeFromHandle(array, f.FieldHandle);
            return array.SequenceEqual(Primes);
        });
    }

    [Fact]
    public void UrlBase64RoundTrips()
    {
        // Under the StringTable stand-in the '=' padding strings read as ids, so the payload is 6
        // bytes: its base64 length is a multiple of 4 and needs no padding.
        string encoded = UrlBase64Encoder.ToBase64Url("??>???");
        // The standard encoding is "Pz8+Pz8/"; '+' and '/' become '-' and '_'.
        Assert.Equal("Pz8-Pz8_", encoded);
        Assert.Equal("??>???", UrlBase64Encoder.FromBase64Url(encoded));
    }

    [Fact]
    public void JsonBuilderBuildsAnObject()
    {
        var builder = new JsonBuilder();
        builder.BeginArray("items");
        builder.AddProperty("a", 1);
        builder.EndObject();
        builder.SetPropertyArray();
        builder.BeginArray("count");
        builder.SetProperty(1);
        string json = builder.ToJson();

        Assert.Equal(1, (int)JObject.Parse(json)["count"]);
        // ParseArray returns 0 when the name holds an array, and 2 when it holds something else,
        // here the number under "count".
        Assert.Equal(0, JsonBuilder.ParseArray(json, "items", out JArray items));
        Assert.Equal(1, (int)items[0]["a"]);
        Assert.Equal(2, JsonBuilder.ParseArray(json, "count", out items));
    }

    [Fact]
    public void DataSetToJsonKeepsNullColumns()
    {
        var table = new DataTable("t");
        table.Columns.Add("name", typeof(string));
        table.Columns.Add("qty", typeof(int));
        table.Rows.Add("x", DBNull.Value);
        var dataSet = new DataSet();
        dataSet.Tables.Add(table);

        // A DBNull cell becomes JSON null, and the column is kept.
        Assert.Equal(0, JsonBuilder.DataSetToJson(dataSet, out string json));
        JObject row = (JObject)JObject.Parse(json)["t"][0];
        Assert.Equal("x", (string)row["name"]);
        Assert.Equal(JTokenType.Null, row["qty"].Type);
    }

    [Fact]
    public void JsonTokenConverterFallsBackOnBadTokens()
    {
        JToken bad = new JValue("abc");
        // Tokens that cannot be parsed give the type's default: 0, 0L, 0.0 or false. An object and
        // null both give an empty string.
        Assert.Equal(42, JsonTokenConverter.TokenToInt32(new JValue("42")));
        Assert.Equal(0, JsonTokenConverter.TokenToInt32(bad));
        Assert.Equal(0L, JsonTokenConverter.TokenToInt64(bad));
        Assert.Equal(0.0, JsonTokenConverter.TokenToDouble(bad));
        Assert.False(JsonTokenConverter.TokenToBoolean(bad));
        Assert.Equal(string.Empty, JsonTokenConverter.TokenToString(new JObject()));
        Assert.Equal(string.Empty, JsonTokenConverter.TokenToString(null));
    }

    /// <summary>
    /// Two nulls are equal, null and an array are not, and two arrays must match in length and in
    /// every element.
    /// </summary>
    [Theory]
    [InlineData(null, null, true)]
    [InlineData(null, new[] { 1 }, false)]
    [InlineData(new[] { 1, 2 }, new[] { 1, 2 }, true)]
    [InlineData(new[] { 1, 2 }, new[] { 1, 3 }, false)]
    [InlineData(new[] { 1 }, new[] { 1, 2 }, false)]
    public void IntArrayComparerComparesElements(int[] left, int[] right, bool expected)
    {
        Assert.Equal(expected, IntArrayComparer.AreEqual(left, right));
    }

    [Fact]
    public void GetLocalIpAddressFindsTheLoopbackAddress()
    {
        // The helper always connects to port 80.
        var listener = new TcpListener(IPAddress.Loopback, 80);
        // Port 80 on loopback must be free for the listener to start.
        listener.Start();
        try
        {
            Assert.Equal("127.0.0.1", NetworkAddressHelper.GetLocalIpAddress("127.0.0.1"));
        }
        finally
        {
            listener.Stop();
        }
    }
}
