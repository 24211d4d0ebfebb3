// A caller's view of CommandTree: a "repo" group with two leaves, wrapped in a GlobalSpec that
// takes one global flag (--verbose or -v) and hands the rest to the leaf named next.
using System;
using System.Linq;
using CommandTree;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Parsed = Microsoft.FSharp.Core.FSharpResult<System.Tuple<Microsoft.FSharp.Collections.FSharpList<string>, string>, CommandTree.ParseError>;

// Builds a "repo" group of two leaves, "push" and "pull", and parses the program's arguments
// through a GlobalSpec. The GlobalSpec's parse function takes the leading verbose tokens off argv,
// finds the child leaf named by the next token, and runs that leaf's parse on the tokens after it.
// Leaf makes each child accept exactly one argument and echo it back as "<name> <remote>". Its
// formatArgs splits such a string and drops the first word. The exit code is 1 when parsing fails
// and 0 when it succeeds.
CommandTree<string> Leaf(string name, string desc) =>
    CommandTree<string>.NewLeaf(
        name,
        desc,
        ListModule.OfArray(new[] { new ArgInfo("remote", "string", false, false, ArgCompletionHint.NewValues(ListModule.OfArray(new[] { "origin" }))) }),
        FSharpList<FlagInfo>.Empty,
        FuncConvert.FromFunc((string[] rest) => rest.Length == 1
            ? FSharpResult<string, ParseError>.NewOk($"{name} {rest[0]}")
            : FSharpResult<string, ParseError>.NewError(ParseError.NewInvalidArguments(name, "expects one remote"))),
        FuncConvert.FromFunc((string cmd) => FSharpOption<FSharpList<string>>.Some(ListModule.OfArray(cmd.Split(' ').Skip(1).ToArray()))));

var repo = (CommandTree<string>.Group)CommandTree<string>.NewGroup(
    "repo",
    "Work with remotes",
    ListModule.OfArray(new[] { Leaf("push", "Send commits"), Leaf("pull", "Fetch commits") }),
    FSharpOption<FSharpFunc<string[], FSharpResult<string, ParseError>>>.None,
    FSharpOption<string>.None);

var verbose = new FlagInfo("verbose", FSharpOption<string>.Some("v"), "bool", true, "Talk more", FSharpOption<EnvVarInfo>.None);

var spec = new GlobalSpec<string, string>(
    repo,
    FuncConvert.FromFunc((string[] argv) =>
    {
        // Only leading flags count, because TakeWhile stops at the first other token. For example,
        // "-v push origin" gives one global, while "push -v origin" gives none and hands "-v" to
        // the leaf as an extra argument, which then fails its one-argument check. Each match maps
        // to the long name, so "-v -v" yields ["verbose", "verbose"].
        var globals = argv.TakeWhile(a => a == "--verbose" || a == "-v").Select(_ => verbose.LongName).ToArray();
        var rest = argv.Skip(globals.Length).ToArray();
        // The length check inside the predicate means an argv holding nothing but flags finds no
        // leaf, instead of reading past the end.
        var leaf = repo.children.OfType<CommandTree<string>.Leaf>().FirstOrDefault(l => rest.Length > 0 && l.name == rest[0]);
        if (leaf == null)
        {
            // When no token follows the flags, FirstOrDefault returns null, and the
            // unknown-command text falls back to an empty string.
            return Parsed.NewError(ParseError.NewUnknownCommand(rest.FirstOrDefault() ?? "", ListModule.OfArray(new[] { repo.name })));
        }

        // The leaf sees only the tokens after its own name. For example, "-v push origin" passes
        // ["origin"] and gives the command "push origin" with globals ["verbose"].
        var parsed = leaf.parse.Invoke(rest.Skip(1).ToArray());
        return parsed.IsOk
            ? Parsed.NewOk(Tuple.Create(ListModule.OfArray(globals), parsed.ResultValue))
            : Parsed.NewError(parsed.ErrorValue);
    }),
    ListModule.OfArray(new[] { verbose }));

var result = spec.Parse.Invoke(args);
if (result.IsError)
{
    Console.Error.WriteLine(result.ErrorValue.ToString());
    return 1;
}

// With "-v push origin" this prints "command: push origin; globals: [verbose]".
Console.WriteLine($"command: {result.ResultValue.Item2}; globals: [{string.Join(", ", result.ResultValue.Item1)}]");
return 0;
