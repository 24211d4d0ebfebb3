using Microsoft.FSharp.Collections;

namespace CommandTree.Tests;

/// Builds the F# string lists that the library's types take.
static class Fs
{
    public static FSharpList<string> List(params string[] items) => ListModule.OfArray(items);
}
