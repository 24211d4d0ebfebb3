/*
 * Builds a two-level tree (tool → remote → push) and checks the union tags, with Leaf as 0 and
 * Group as 1. It reads fields through the case classes and checks the optional defaultChild and
 * defaultParse in both the Some and None states. It calls a leaf's parse and formatArgs directly.
 * The second test wraps the lone push leaf in a GlobalSpec whose parse function separates
 * "--verbose" tokens from the rest of argv before handing the rest to PushParse.
 */
using System;
using CommandTree;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;

namespace CommandTree.Tests;

public class CommandTreeTests
{
    /// <summary>
    /// Accepts exactly one remaining token. For example, ["origin"] gives "push origin", while zero
    /// or two tokens give InvalidArguments("push", "expects one remote").
    /// </summary>
    static readonly FSharpFunc<string[], FSharpResult<string, ParseError>> PushParse = FuncConvert.FromFunc((string[] rest) =>
        rest.Length == 1
            ? FSharpResult<string, ParseError>.NewOk("push " + rest[0])
            : FSharpResult<string, ParseError>.NewError(ParseError.NewInvalidArguments("push", "expects one remote")));

    /// <summary>
    /// formatArgs returns the second space-separated word, so "push origin" gives ["origin"].
    /// </summary>
    static readonly CommandTree<string> Push = CommandTree<string>.NewLeaf(
        "push", "Send commits", FSharpList<ArgInfo>.Empty, FSharpList<FlagInfo>.Empty, PushParse,
        FuncConvert.FromFunc((string cmd) => FSharpOption<FSharpList<string>>.Some(Fs.List(cmd.Split(' ')[1]))));

    [Fact]
    public void NestedTreeIsWalkedAndItsLeafParses()
    {
        // The inner group has a default child but no default parse, and the root has the reverse,
        // so each optional field is checked both present and absent.
        var remote = CommandTree<string>.NewGroup("remote", "Remotes", ListModule.OfArray(new[] { Push }),
            FSharpOption<FSharpFunc<string[], FSharpResult<string, ParseError>>>.None, FSharpOption<string>.Some("push"));
        var root = CommandTree<string>.NewGroup("tool", "A tool", ListModule.OfArray(new[] { remote }),
            FSharpOption<FSharpFunc<string[], FSharpResult<string, ParseError>>>.Some(PushParse), FSharpOption<string>.None);

        Assert.True(root.IsGroup);
        Assert.Equal(1, root.Tag);
        var inner = Assert.IsType<CommandTree<string>.Group>(((CommandTree<string>.Group)root).children.Head);
        Assert.Equal("push", inner.defaultChild.Value);
        Assert.Null(inner.defaultParse);
        var leaf = Assert.IsType<CommandTree<string>.Leaf>(inner.children.Head);
        Assert.True(leaf.IsLeaf);
        Assert.Equal(0, leaf.Tag);
        Assert.Equal("push", leaf.name);

        Assert.Equal("push origin", leaf.parse.Invoke(new[] { "origin" }).ResultValue);
        Assert.Equal(ParseError.NewInvalidArguments("push", "expects one remote"), leaf.parse.Invoke(new string[0]).ErrorValue);
        Assert.Equal(Fs.List("origin"), leaf.formatArgs.Invoke("push origin").Value);
        Assert.Null(((CommandTree<string>.Group)root).defaultChild);
        Assert.True(((CommandTree<string>.Group)root).defaultParse.Value.Invoke(new[] { "up" }).IsOk);
    }

    [Fact]
    public void GlobalSpecParsesGlobalsWithTheCommandOrFails()
    {
        // Passing null for the EnvVar option is the same as None.
        var verbose = new FlagInfo("verbose", FSharpOption<string>.Some("v"), "bool", true, "Talk more", null);
        var spec = new GlobalSpec<string, string>(Push, FuncConvert.FromFunc((string[] argv) =>
        {
            // FindAll picks up "--verbose" anywhere in argv, not only at the front. Only the exact
            // long form is matched, so "-v" would reach PushParse as an argument.
            var globals = Array.FindAll(argv, a => a == "--verbose");
            var parsed = PushParse.Invoke(Array.FindAll(argv, a => a != "--verbose"));
            return parsed.IsOk
                ? FSharpResult<Tuple<FSharpList<string>, string>, ParseError>.NewOk(Tuple.Create(Fs.List(globals), parsed.ResultValue))
                : FSharpResult<Tuple<FSharpList<string>, string>, ParseError>.NewError(parsed.ErrorValue);
        }), ListModule.OfArray(new[] { verbose }));

        var ok = spec.Parse.Invoke(new[] { "--verbose", "origin" }).ResultValue;
        Assert.Equal(Fs.List("--verbose"), ok.Item1);
        Assert.Equal("push origin", ok.Item2);
        // A lone "--verbose" leaves PushParse no tokens, so its InvalidArguments error passes
        // through the spec unchanged.
        Assert.True(spec.Parse.Invoke(new[] { "--verbose" }).ErrorValue.IsInvalidArguments);
        // The spec holds the tree by reference, not as a copy.
        Assert.Same(Push, spec.Tree);
        Assert.Equal(verbose, spec.GlobalFlags.Head);
    }
}
