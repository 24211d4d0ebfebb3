/*
 * Models a command-line command set as a tree of nodes that are either a Leaf or a Group, both
 * built through static factories on the abstract base. Callers tell the two kinds apart with
 * IsLeaf, IsGroup or Tag, then cast to read the node's read-only properties. GlobalSpec pairs a
 * root tree with one parse function that yields both a list of global values and a command, along
 * with the flags that apply globally.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

// A tree of commands.
//
// Each node is either a Leaf (executes a command) or a Group (contains subcommands).
// Groups can have a default parse for when no subcommand matches, and an optional
// default child.
//
// The tree composes: a child tree can be nested under a parent via NewGroup.

namespace CommandTree
{
    [Serializable]
    public abstract class CommandTree<Cmd>
    {
        /// <summary>
        /// Code outside this assembly cannot derive new node kinds, so outside callers only get
        /// nodes from NewLeaf or NewGroup.
        /// </summary>
        internal CommandTree()
        {
        }

        public static CommandTree<Cmd> NewLeaf(
            string _name,
            string _desc,
            FSharpList<ArgInfo> _args,
            FSharpList<FlagInfo> _flags,
            FSharpFunc<string[], FSharpResult<Cmd, ParseError>> _parse,
            FSharpFunc<Cmd, FSharpOption<FSharpList<string>>> _formatArgs)
        {
            // The factory returns the node typed as the base class, so callers must check its kind
            // before reading Leaf-only members.
            return new Leaf(_name, _desc, _args, _flags, _parse, _formatArgs);
        }

        public bool IsLeaf => this is Leaf;

        public static CommandTree<Cmd> NewGroup(
            string _name,
            string _desc,
            FSharpList<CommandTree<Cmd>> _children,
            FSharpOption<FSharpFunc<string[], FSharpResult<Cmd, ParseError>>> _defaultParse,
            FSharpOption<string> _defaultChild)
        {
            return new Group(_name, _desc, _children, _defaultParse, _defaultChild);
        }

        public bool IsGroup => this is Group;

        /// <summary>
        /// Only Group is tested, so a Group gives 1 and a Leaf gives 0.
        /// </summary>
        public int Tag => this is Group ? 1 : 0;

        [Serializable]
        public class Leaf : CommandTree<Cmd>
        {
            internal Leaf(
                string name,
                string desc,
                FSharpList<ArgInfo> args,
                FSharpList<FlagInfo> flags,
                FSharpFunc<string[], FSharpResult<Cmd, ParseError>> parse,
                FSharpFunc<Cmd, FSharpOption<FSharpList<string>>> formatArgs)
            {
                this.name = name;
                this.desc = desc;
                this.args = args;
                this.flags = flags;
                this.parse = parse;
                this.formatArgs = formatArgs;
            }

            public string name { get; }
            public string desc { get; }
            public FSharpList<ArgInfo> args { get; }
            public FSharpList<FlagInfo> flags { get; }
            public FSharpFunc<string[], FSharpResult<Cmd, ParseError>> parse { get; }
            /// <summary>
            /// Runs opposite to parse: it takes a Cmd and gives back an optional list of argument
            /// strings.
            /// </summary>
            public FSharpFunc<Cmd, FSharpOption<FSharpList<string>>> formatArgs { get; }
        }

        [Serializable]
        public class Group : CommandTree<Cmd>
        {
            internal Group(
                string name,
                string desc,
                FSharpList<CommandTree<Cmd>> children,
                FSharpOption<FSharpFunc<string[], FSharpResult<Cmd, ParseError>>> defaultParse,
                FSharpOption<string> defaultChild)
            {
                this.name = name;
                this.desc = desc;
                this.children = children;
                this.defaultParse = defaultParse;
                this.defaultChild = defaultChild;
            }

            public string name { get; }
            public string desc { get; }
            public FSharpList<CommandTree<Cmd>> children { get; }
            /// <summary>
            /// None means the group has no fallback parse of its own.
            /// </summary>
            public FSharpOption<FSharpFunc<string[], FSharpResult<Cmd, ParseError>>> defaultParse { get; }
            /// <summary>
            /// Names a child by string rather than holding the node itself.
            /// </summary>
            public FSharpOption<string> defaultChild { get; }
        }
    }

    [Serializable]
    public sealed class GlobalSpec<Globals, Cmd>
    {
        public GlobalSpec(
            CommandTree<Cmd> tree,
            FSharpFunc<string[], FSharpResult<Tuple<FSharpList<Globals>, Cmd>, ParseError>> parse,
            FSharpList<FlagInfo> globalFlags)
        {
            Tree = tree;
            Parse = parse;
            GlobalFlags = globalFlags;
        }

        public CommandTree<Cmd> Tree { get; }
        /// <summary>
        /// Globals and the command come back together in one Result, so a single ParseError fails
        /// both.
        /// </summary>
        public FSharpFunc<string[], FSharpResult<Tuple<FSharpList<Globals>, Cmd>, ParseError>> Parse { get; }
        public FSharpList<FlagInfo> GlobalFlags { get; }
    }
}
