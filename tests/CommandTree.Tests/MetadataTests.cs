/*
 * Checks the record behaviour of EnvVarInfo, FlagInfo and ArgInfo. They print F#-style, with their
 * options shown as Some or None. They compare field by field in declaration order, with None
 * sorting before Some. Every field, including the completion hint, takes part in equality, and
 * equal values give equal hash codes.
 */
using CommandTree;
using Microsoft.FSharp.Core;
using Xunit;

namespace CommandTree.Tests;

public class MetadataTests
{
    /// <summary>
    /// Fixes the long name, the "bool" kind and the boolean field. Only the short name, the
    /// description and the env var vary between the flags the tests build.
    /// </summary>
    static FlagInfo Flag(FSharpOption<string> shortName, string description, FSharpOption<EnvVarInfo> envVar) =>
        new FlagInfo("verbose", shortName, "bool", true, description, envVar);

    [Fact]
    public void MetadataPrintsAsFSharpRecords()
    {
        Assert.Equal("{ VarName = \"HOME\" }", new EnvVarInfo("HOME").ToString());

        var flag = Flag(FSharpOption<string>.Some("v"), "Talk more", FSharpOption<EnvVarInfo>.Some(new EnvVarInfo("HOME"))).ToString();
        Assert.StartsWith("{ LongName = \"verbose\"", flag);
        Assert.Contains("ShortName = Some \"v\"", flag);
        Assert.EndsWith("EnvVar = Some { VarName = \"HOME\" } }", flag);
        // Passing null for both options makes them print as None.
        var bare = Flag(null, "Talk more", null).ToString();
        Assert.Contains("ShortName = None", bare);
        Assert.Contains("EnvVar = None", bare);

        var arg = new ArgInfo("remote", "string", false, false, ArgCompletionHint.NewValues(Fs.List("origin")));
        Assert.Contains("Completions = Values [\"origin\"]", arg.ToString());
    }

    [Fact]
    public void NoneSortsBeforeSome()
    {
        // The long names tie, so the ShortName decides: None against Some gives a negative result.
        Assert.True(Flag(null, "d", null).CompareTo(Flag(FSharpOption<string>.Some("v"), "d", null)) < 0);
        // Every field ties until EnvVar, where Some sorts after None, so the result is positive.
        Assert.True(Flag(null, "d", FSharpOption<EnvVarInfo>.Some(new EnvVarInfo("A"))).CompareTo(Flag(null, "d", null)) > 0);
    }

    [Fact]
    public void EveryFieldTakesPartInEqualityAndEqualValuesHashAlike()
    {
        // Only the description differs, and that alone is enough to make the flags unequal.
        Assert.NotEqual(Flag(null, "Talk more", null), Flag(null, "Talk less", null));
        var flag = Flag(null, "d", FSharpOption<EnvVarInfo>.Some(new EnvVarInfo("HOME")));
        var same = Flag(null, "d", FSharpOption<EnvVarInfo>.Some(new EnvVarInfo("HOME")));
        Assert.Equal(flag, same);
        Assert.Equal(flag.GetHashCode(), same.GetHashCode());
        var arg = new ArgInfo("remote", "string", false, false, ArgCompletionHint.FilePath);
        Assert.Equal(arg.GetHashCode(), new ArgInfo("remote", "string", false, false, ArgCompletionHint.FilePath).GetHashCode());
        // Only the completion hint's case differs, and that alone breaks equality.
        Assert.NotEqual(arg, new ArgInfo("remote", "string", false, false, ArgCompletionHint.NoCompletion));
    }
}
