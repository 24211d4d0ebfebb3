/*
 * Checks that ArgCompletionHint behaves as a three-case union. The tags run 0 to 2 in the order
 * NoCompletion, Values, FilePath. The tests cover F#-style printing, structural equality and
 * hashing, ordering first by case and then by the Values list, and how CompareTo and Equals treat
 * null and objects of other types.
 */
using System;
using CommandTree;
using Xunit;

namespace CommandTree.Tests;

public class ArgCompletionTests
{
    static ArgCompletionHint Values(params string[] items) => ArgCompletionHint.NewValues(Fs.List(items));

    [Fact]
    public void HintsAreMadeToldApartPrintedAndComparedStructurally()
    {
        var values = Values("a", "b");
        Assert.True(ArgCompletionHint.NoCompletion.IsNoCompletion);
        Assert.True(values.IsValues);
        Assert.True(ArgCompletionHint.FilePath.IsFilePath);
        Assert.Equal(new[] { 0, 1, 2 }, new[] { ArgCompletionHint.NoCompletion.Tag, values.Tag, ArgCompletionHint.FilePath.Tag });
        Assert.Equal("Values [\"a\"; \"b\"]", values.ToString());
        Assert.Equal("FilePath", ArgCompletionHint.FilePath.ToString());
        Assert.Equal("NoCompletion", ArgCompletionHint.NoCompletion.ToString());
        Assert.Equal(values, Values("a", "b"));
        Assert.Equal(values.GetHashCode(), Values("a", "b").GetHashCode());
        // Cases of different kinds order by tag, so NoCompletion (0) sorts before Values (1),
        // which sorts before FilePath (2).
        Assert.True(ArgCompletionHint.NoCompletion.CompareTo(values) < 0);
        Assert.True(values.CompareTo(ArgCompletionHint.FilePath) < 0);
    }

    [Fact]
    public void ValuesOrderAndEqualByTheirLists()
    {
        // Two Values hints compare by their lists, element by element, so ["a"] sorts before
        // ["b"], and ["a"] is not equal to ["a", "b"].
        Assert.True(Values("a").CompareTo(Values("b")) < 0);
        Assert.True(((IComparable)Values("b")).CompareTo(Values("a")) > 0);
        Assert.NotEqual(Values("a"), Values("a", "b"));
        Assert.Equal(0, ArgCompletionHint.FilePath.CompareTo(ArgCompletionHint.FilePath));
    }

    [Fact]
    public void NullAndOtherTypesAreHandled()
    {
        // Null counts as smaller, so the result is 1. An object that is not a hint throws
        // InvalidCastException instead of returning a value.
        Assert.Equal(1, Values("a").CompareTo((object)null));
        Assert.Throws<InvalidCastException>(() => Values("a").CompareTo((object)"a"));
        Assert.False(Values("a").Equals(null));
        Assert.False(ArgCompletionHint.NoCompletion.Equals("NoCompletion"));
    }
}
