using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class ValueFamilyTests
{
    /// <summary>
    /// Kind numbers are the codes TypeHelper.GetTypeCode gives each class's value type, except 1
    /// and 10. Any code not listed throws.
    /// </summary>
    static Record New(int kind) => kind switch
    {
        0 => new UInt16Value(), 1 => new PointerValue(), 2 => new SByteValue(), 3 => new UInt32Value(),
        4 => new Int16Value(), 6 => new BooleanValue(), 7 => new ByteValue(), 10 => new ArrayElement(),
        12 => new DoubleValue(), 13 => new ObjectValue(), 14 => new EnumValue(), 15 => new NativeUIntValue(),
        16 => new UInt64Value(), 17 => new Int32Value(), 19 => new CharValue(), 21 => new SingleValue(),
        23 => new Int64Value(), 24 => new NativeIntValue(),
        _ => throw new ArgumentException()
    };

    // Pointer-sized values cannot be written in an attribute, so they come as numbers.
    static Record Make(int kind, object value)
    {
        var record = New(kind);
        record.SetBoxedValue(kind == 15 ? new UIntPtr(Convert.ToUInt64(value))
            : kind == 1 || kind == 24 ? new IntPtr(Convert.ToInt64(value)) : value);
        return record;
    }

    static ArrayElement Element(Array array, long index)
    {
        var element = new ArrayElement();
        element.SetArray(array);
        element.SetIndex(index);
        return element;
    }

    /// <summary>
    /// Cases follow C# cast rules. 70000u wraps to 70000 - 65536 = 4464, and (short)200 becomes 200
    /// - 256 = -56. Int32 -1 into UInt64 sign-extends to 18446744073709551615, floats truncate
    /// (3.9f gives 3), and the string "12" is parsed.
    /// </summary>
    [Theory]
    [InlineData(4, 0, 7, "7")]
    [InlineData(4, 3, 70000u, "4464")]
    [InlineData(4, 14, DayOfWeek.Friday, "5")]
    [InlineData(4, 21, 3.9f, "3")]
    [InlineData(4, 24, 9, "9")]
    [InlineData(4, 13, "12", "12")]
    [InlineData(4, 6, true, "1")]
    [InlineData(16, 23, 40L, "40")]
    [InlineData(16, 17, -1, "18446744073709551615")]
    [InlineData(16, 15, 8, "8")]
    [InlineData(16, 12, 2.5, "2")]
    [InlineData(15, 7, (byte)200, "200")]
    [InlineData(15, 16, 33UL, "33")]
    [InlineData(15, 14, DayOfWeek.Monday, "1")]
    [InlineData(19, 17, 65, "A")]
    [InlineData(19, 13, "C", "C")]
    [InlineData(19, 4, (short)68, "D")]
    [InlineData(19, 15, 69, "E")]
    [InlineData(19, 19, 'F', "F")]
    [InlineData(24, 1, 11, "11")]
    [InlineData(24, 3, 12u, "12")]
    [InlineData(24, 21, 7.5f, "7")]
    [InlineData(24, 14, DayOfWeek.Tuesday, "2")]
    [InlineData(17, 4, (short)-3, "-3")]
    [InlineData(0, 19, 'A', "65")]
    [InlineData(14, 14, DayOfWeek.Sunday, "Sunday")]
    [InlineData(1, 1, 5, "5")]
    [InlineData(17, 12, 3.7, "3")]
    [InlineData(3, 17, -1, "4294967295")]
    [InlineData(2, 4, (short)200, "-56")]
    [InlineData(7, 4, (short)-1, "255")]
    [InlineData(0, 4, (short)-1, "65535")]
    [InlineData(23, 16, ulong.MaxValue, "-1")]
    [InlineData(12, 19, 'A', "65")]
    [InlineData(6, 19, 'A', "True")]
    [InlineData(21, 19, 'A', "65")]
    [InlineData(19, 6, true, "\u0001")]
    public void ConvertFromTakesOtherKindsAndTheirTag(int kind, int sourceKind, object value, string expected)
    {
        var source = Make(sourceKind, value);
        // The tag must travel with the converted value.
        source.SetTag(5);
        var target = New(kind);
        // ConvertFrom returns the target itself, not a new record.
        Assert.Same(target, target.ConvertFrom(source));
        Assert.Equal(expected, target.GetBoxedValue().ToString());
        Assert.Equal(5, target.GetTag());
    }

    // The kinds convert a boxed value as a C# cast does, like ConvertFrom.
    [Theory]
    [InlineData(17, 3.7, "3")]
    [InlineData(17, -3.7, "-3")]
    [InlineData(3, -1, "4294967295")]
    [InlineData(2, 200, "-56")]
    [InlineData(12, 'A', "65")]
    [InlineData(7, true, "1")]
    [InlineData(23, "12", "12")]
    public void SetBoxedValueCastsAsTheFirstKindsDo(int kind, object value, string expected)
    {
        Assert.Equal(expected, Make(kind, value).GetBoxedValue().ToString());
    }

    /// <summary>
    /// A pair outside the target's accepted kinds throws ArgumentOutOfRangeException instead of
    /// casting.
    /// </summary>
    [Theory]
    [InlineData(4, 10)]
    [InlineData(4, 19)]
    [InlineData(16, 1)]
    [InlineData(15, 24)]
    [InlineData(19, 21)]
    [InlineData(24, 19)]
    [InlineData(17, 24)]
    [InlineData(0, 10)]
    [InlineData(14, 13)]
    [InlineData(1, 24)]
    [InlineData(10, 13)]
    public void ConvertFromRefusesKindsItDoesNotTake(int kind, int sourceKind)
    {
        Assert.Throws<ArgumentOutOfRangeException>(() => New(kind).ConvertFrom(New(sourceKind)));
    }

    [Theory]
    [InlineData(16, 5UL)]
    [InlineData(14, DayOfWeek.Friday)]
    [InlineData(19, 'x')]
    [InlineData(13, "text")]
    [InlineData(24, 3)]
    public void ObjectValueTakesAnyValue(int sourceKind, object value)
    {
        var source = Make(sourceKind, value);
        var target = new ObjectValue();
        target.ConvertFrom(source);
        // ObjectValue keeps the source's boxed value as it is, whatever its kind.
        Assert.Equal(source.GetBoxedValue(), target.GetValue());
    }

    [Theory]
    [InlineData(0, 7)]
    [InlineData(1, 7)]
    [InlineData(2, -7)]
    [InlineData(3, 7)]
    [InlineData(4, 7)]
    [InlineData(6, true)]
    [InlineData(7, 7)]
    [InlineData(12, 7.5)]
    [InlineData(13, "s")]
    [InlineData(14, DayOfWeek.Friday)]
    [InlineData(15, 7)]
    [InlineData(16, 7)]
    [InlineData(17, 7)]
    [InlineData(19, 'q')]
    [InlineData(21, 7.5)]
    [InlineData(23, 7)]
    [InlineData(24, 7)]
    public void CloneKeepsValueAndTag(int kind, object value)
    {
        var original = Make(kind, value);
        original.SetTag(42);
        var copy = original.Clone();
        Assert.NotSame(original, copy);
        Assert.IsType(original.GetType(), copy);
        Assert.Equal(original.GetBoxedValue(), copy.GetBoxedValue());
        Assert.Equal(42, copy.GetTag());
        // Each class holds the type that TypeHelper's table gives its kind (1 holds a pointer's address, 13 anything).
        if (kind != 1 && kind != 13)
            Assert.Equal(kind, TypeHelper.GetTypeCode(copy.GetBoxedValue().GetType()));
    }

    [Fact]
    public void ArrayElementReadsWritesClonesAndConverts()
    {
        var array = new[] { 1, 2, 3 };
        var element = Element(array, 1);
        element.SourceType(typeof(int));
        element.SetTag(8);
        Assert.Equal(2, element.GetValue());
        element.SetValue(9);
        Assert.Equal(9, array[1]);

        var copy = (ArrayElement)element.Clone();
        copy.SetValue(4); // the copy shares the array and the index
        Assert.Equal(4, element.GetValue());
        Assert.Equal(typeof(int), copy.SourceType());
        Assert.Equal(8, copy.GetTag());

        // Converting from an ArrayElement takes over its array, index, source type and tag. Yet
        // GetBoxedValue still throws InvalidOperationException.
        var target = (ArrayElement)Element(new int[1], 0).ConvertFrom(copy);
        Assert.Same(array, target.GetArray());
        Assert.Equal(1L, target.GetIndex());
        Assert.Equal(typeof(int), target.SourceType());
        Assert.Equal(8, target.GetTag());
        Assert.Throws<InvalidOperationException>(() => target.GetBoxedValue());
    }

    [Theory]
    [InlineData(true, 1L, true)]
    [InlineData(true, 2L, false)]
    [InlineData(false, 1L, false)]
    public void ArrayElementsCompareBySameArrayAndIndex(bool sameArray, long index, bool expected)
    {
        var array = new[] { 1, 2, 3 };
        // A cloned array has equal items but is another object, so the elements do not compare.
        var other = Element(sameArray ? array : (int[])array.Clone(), index);
        Assert.Equal(expected, Element(array, 1).IsCompatible(other));
    }

    /// <summary>
    /// OpenValue is Dictionary's open TValue parameter, so HalfOpen is Dictionary&lt;int,
    /// TValue&gt; with one parameter still open.
    /// </summary>
    static readonly Type OpenValue = typeof(Dictionary<,>).GetGenericArguments()[1];
    static readonly Type HalfOpen = typeof(Dictionary<,>).MakeGenericType(typeof(int), OpenValue);

    /// <summary>
    /// Expected scores are 1 for int[] against itself and for Dictionary&lt;,&gt; against a closed
    /// Dictionary, and 2 when the half-open generic sits under a byref or array. Every refusal,
    /// including a null left type, leaves 0.
    /// </summary>
    public static TheoryData<Type, Type, bool, int> Matches => new TheoryData<Type, Type, bool, int>
    {
        { typeof(int[]), typeof(int[]), true, 1 },
        { typeof(int[]), typeof(int[,]), false, 0 },
        { typeof(int[]), typeof(long[]), false, 0 },
        { typeof(int[]), typeof(int), false, 0 },
        { typeof(int), typeof(int[]), false, 0 },
        { typeof(int).MakeByRefType(), typeof(int), false, 0 },
        { typeof(int), typeof(int).MakeByRefType(), false, 0 },
        { typeof(int).MakeByRefType(), typeof(long).MakeByRefType(), false, 0 },
        { typeof(int).MakePointerType(), typeof(int), false, 0 },
        { HalfOpen.MakeByRefType(), typeof(Dictionary<int, string>).MakeByRefType(), true, 2 },
        { HalfOpen.MakeArrayType(), typeof(Dictionary<int, string>[]), true, 2 },
        { typeof(Dictionary<,>), typeof(Dictionary<int, string>), true, 1 },
        { typeof(List<int>), typeof(HashSet<int>), false, 0 },
        { typeof(List<int>), typeof(int), false, 0 },
        { null, typeof(int), false, 0 },
    };

    [Theory]
    [MemberData(nameof(Matches), DisableDiscoveryEnumeration = true)] // some of these types do not serialise for discovery
    public void TypeMatcherMatchesArraysByRefsAndGenerics(Type left, Type right, bool expected, int expectedScore)
    {
        Assert.Equal(expected, TypeMatcher.MatchTypes(left, right, out var score));
        Assert.Equal(expectedScore, score);
    }

    /// <summary>
    /// Besides the value kinds, int? gives 8, DateTime 22, string 18, an array 26 and Uri 5.
    /// </summary>
    [Theory]
    [InlineData(typeof(object), 13)]
    [InlineData(typeof(byte), 7)]
    [InlineData(typeof(sbyte), 2)]
    [InlineData(typeof(short), 4)]
    [InlineData(typeof(int), 17)]
    [InlineData(typeof(long), 23)]
    [InlineData(typeof(ushort), 0)]
    [InlineData(typeof(uint), 3)]
    [InlineData(typeof(ulong), 16)]
    [InlineData(typeof(IntPtr), 24)]
    [InlineData(typeof(UIntPtr), 15)]
    [InlineData(typeof(float), 21)]
    [InlineData(typeof(double), 12)]
    [InlineData(typeof(bool), 6)]
    [InlineData(typeof(char), 19)]
    [InlineData(typeof(string), 18)]
    [InlineData(typeof(DayOfWeek), 14)]
    [InlineData(typeof(int?), 8)]
    [InlineData(typeof(DateTime), 22)]
    [InlineData(typeof(int[]), 26)]
    [InlineData(typeof(Uri), 5)]
    public void GetTypeCodeFollowsTheTableThenTheCategory(Type type, int expected)
    {
        Assert.Equal(expected, TypeHelper.GetTypeCode(type));
    }

    [Theory]
    [InlineData("System.Int32[,]*", "0:2 2:0")]
    [InlineData("System.Int32[]&", "0:1 1:0")]
    public void TypeModifiersRoundTrip(string name, string expected)
    {
        // Modifiers are listed innermost first as kind:rank, with 0 for array, 1 for byref and 2
        // for pointer. So int[,]* is a rank-2 array, then a pointer.
        var type = Type.GetType(name, true);
        var modifiers = TypeHelper.GetTypeModifiers(type);
        Assert.Equal(expected, string.Join(" ", modifiers.Select(m => m.Kind + ":" + m.Rank)));
        // ApplyTypeModifiers rebuilds the type from the root element and consumes the list, which
        // is why it is empty afterwards.
        Assert.Equal(type, TypeHelper.ApplyTypeModifiers(TypeHelper.GetRootElementType(type), modifiers));
        Assert.Empty(modifiers);
    }
}
