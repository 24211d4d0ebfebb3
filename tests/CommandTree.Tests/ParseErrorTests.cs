/*
 * Covers ParseError as a seven-case union. The tags follow declaration order from 0 to 6, and each
 * case has an Is* test. The case classes expose their named fields. ToString and the private
 * __DebugDisplay print in F# style. Ordering goes by tag first and then by fields from left to
 * right. Equality and hashing are structural. The tests also check how CompareTo and Equals treat
 * null and objects of other types.
 */
using System;
using System.Reflection;
using CommandTree;
using Xunit;

namespace CommandTree.Tests;

public class ParseErrorTests
{
    [Fact]
    public void SevenCasesCarryTheirFieldsAndPrintFSharpStyle()
    {
        var errors = new[]
        {
            ParseError.NewHelpRequested(Fs.List("repo")),
            ParseError.VersionRequested,
            ParseError.NewUnknownCommand("psh", Fs.List("repo")),
            ParseError.NewInvalidArguments("push", "expects one remote"),
            ParseError.NewAmbiguousArgument("p", Fs.List("push", "pull")),
            ParseError.NewUnknownFlag("--frce", "push", Fs.List("--force")),
            ParseError.NewDuplicateFlag("--force", "push"),
        };
        // The array lists the cases in declaration order, so each index must equal its Tag.
        for (var i = 0; i < errors.Length; i++)
        {
            Assert.Equal(i, errors[i].Tag);
        }

        Assert.True(errors[0].IsHelpRequested && errors[1].IsVersionRequested && errors[2].IsUnknownCommand && errors[3].IsInvalidArguments
            && errors[4].IsAmbiguousArgument && errors[5].IsUnknownFlag && errors[6].IsDuplicateFlag);
        Assert.False(errors[0].IsVersionRequested);
        var unknown = Assert.IsType<ParseError.UnknownFlag>(errors[5]);
        Assert.Equal(("--frce", "push", Fs.List("--force")), (unknown.flag, unknown.command, unknown.validFlags));
        Assert.Equal(Fs.List("push", "pull"), ((ParseError.AmbiguousArgument)errors[4]).candidates);

        Assert.Equal("UnknownFlag (\"--frce\", \"push\", [\"--force\"])", unknown.ToString());
        Assert.Equal("VersionRequested", errors[1].ToString());
        // __DebugDisplay is non-public, so it is reached through reflection with instance and
        // non-public binding flags. It gives the same text as ToString.
        var debugDisplay = typeof(ParseError).GetMethod("__DebugDisplay", BindingFlags.Instance | BindingFlags.NonPublic)!;
        Assert.Equal("InvalidArguments (\"push\", \"expects one remote\")", debugDisplay.Invoke(errors[3], null));
    }

    [Fact]
    public void OrderingIsByCaseThenByFieldsInOrder()
    {
        // Different cases compare by the difference of their tags: HelpRequested (0) against
        // DuplicateFlag (6) gives 0 − 6 = −6. This is why the exact value is asserted and not just
        // the sign.
        Assert.Equal(-6, ParseError.NewHelpRequested(Fs.List()).CompareTo(ParseError.NewDuplicateFlag("a", "b")));
        // Fields are compared from left to right, so "-a" < "-b" settles the result even though
        // the command "z" sorts after "a".
        Assert.True(ParseError.NewUnknownFlag("-a", "z", Fs.List()).CompareTo(ParseError.NewUnknownFlag("-b", "a", Fs.List())) < 0);
        // When flag and command tie, the validFlags list decides: ["b"] sorts after ["a"].
        Assert.True(ParseError.NewUnknownFlag("-a", "x", Fs.List("b")).CompareTo(ParseError.NewUnknownFlag("-a", "x", Fs.List("a"))) > 0);
        // F# compares strings ordinally, so "B" (66) sorts before "a" (97).
        Assert.True(ParseError.NewInvalidArguments("push", "B").CompareTo(ParseError.NewInvalidArguments("push", "a")) < 0);
        // The structural comparison with Comparer.Default orders the field lists the same way, so
        // ["a"] sorts before ["b"].
        var structural = (System.Collections.IStructuralComparable)ParseError.NewHelpRequested(Fs.List("a"));
        Assert.True(structural.CompareTo(ParseError.NewHelpRequested(Fs.List("b")), System.Collections.Comparer.Default) < 0);
        Assert.Equal(0, ParseError.VersionRequested.CompareTo(ParseError.VersionRequested));
    }

    [Fact]
    public void EqualErrorsHashAlikeAndCasesWithSameFieldsDiffer()
    {
        var a = ParseError.NewUnknownCommand("psh", Fs.List("repo"));
        var b = ParseError.NewUnknownCommand("psh", Fs.List("repo"));
        Assert.True(a.Equals(b));
        Assert.Equal(a.GetHashCode(), b.GetHashCode());
        Assert.False(a.Equals(ParseError.NewUnknownCommand("psh", Fs.List("git"))));
        // Identical field values in different cases still count as unequal, because the case is
        // part of equality.
        Assert.NotEqual(ParseError.NewInvalidArguments("a", "b"), ParseError.NewDuplicateFlag("a", "b"));
    }

    [Fact]
    public void NullAndOtherTypesAreHandled()
    {
        var error = ParseError.NewDuplicateFlag("--force", "push");
        // Null sorts below any error, through both the typed overload and the object overload. A
        // string passed as an object throws InvalidCastException.
        Assert.Equal(1, error.CompareTo((ParseError)null));
        Assert.Equal(1, error.CompareTo((object)null));
        Assert.Throws<InvalidCastException>(() => error.CompareTo((object)"push"));
        Assert.False(error.Equals((object)null));
        Assert.False(error.Equals("push"));
    }
}
