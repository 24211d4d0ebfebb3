/*
 * Reads the Cmd* attributes back from the properties of a nested sample class through reflection.
 * It checks that properties set in each attribute come back as written and that unset ones keep
 * their defaults: a null Short and Suffix, "%*" for VarName, empty Values and a FieldIndex of -1.
 * Targets carries two CmdCompletion attributes, which shows the attribute may be applied more than
 * once and tells its uses apart by FieldIndex.
 */
using System.Linq;
using System.Reflection;
using CommandTree;
using Xunit;

namespace CommandTree.Tests;

public class AttributeTests
{
    class PushCommand
    {
        [Cmd(Name = "push", Description = "Send commits")]
        public object Base { get; set; }

        [CmdFlag(Name = "force")]
        public bool Force { get; set; }

        [CmdCompletion(Values = new[] { "origin", "upstream" }, FieldIndex = 0)]
        [CmdCompletion(Values = new[] { "main" }, FieldIndex = 1)]
        [CmdFileCompletion(FieldIndex = 2)]
        public string[] Targets { get; set; }

        [CmdEnvRaw(VarName = "NO_CACHE")]
        [CmdEnv(Suffix = "/")]
        public string CacheDir { get; set; }

        [CmdEnvRaw]
        [CmdEnv]
        [CmdCompletion]
        public string Home { get; set; }
    }

    static T On<T>(string property) where T : System.Attribute =>
        typeof(PushCommand).GetProperty(property)!.GetCustomAttribute<T>()!;

    [Fact]
    public void MarkingAttributesReadBackAsGivenAndKeepDefaults()
    {
        var cmd = On<CmdAttribute>("Base");
        Assert.Equal(("push", "Send commits"), (cmd.Name, cmd.Description));
        var flag = On<CmdFlagAttribute>("Force");
        Assert.Equal("force", flag.Name);
        Assert.Null(flag.Short);

        // Reflection does not guarantee declaration order, so the attributes are sorted by
        // FieldIndex before being checked by position.
        var completions = typeof(PushCommand).GetProperty("Targets")!.GetCustomAttributes<CmdCompletionAttribute>()
            .OrderBy(c => c.FieldIndex).ToArray();
        Assert.Equal(2, completions.Length);
        Assert.Equal(new[] { "origin", "upstream" }, completions[0].Values);
        Assert.Equal(new[] { "main" }, completions[1].Values);
        Assert.Equal(2, On<CmdFileCompletionAttribute>("Targets").FieldIndex);

        Assert.Equal("NO_CACHE", On<CmdEnvRawAttribute>("CacheDir").VarName);
        Assert.Equal("/", On<CmdEnvAttribute>("CacheDir").Suffix);
        // Home sets nothing on its attributes, so every assertion from here on reads a default
        // value.
        Assert.Equal("%*", On<CmdEnvRawAttribute>("Home").VarName);
        Assert.Null(On<CmdEnvAttribute>("Home").Suffix);
        Assert.Empty(On<CmdCompletionAttribute>("Home").Values);
        Assert.Equal(-1, On<CmdCompletionAttribute>("Home").FieldIndex);
    }
}
