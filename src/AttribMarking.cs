using System;

namespace CommandTree
{
    /// <summary>Attribute marking the following argument as being a (tree) command "base" (for a family of similar commands), and allows reading or controlling its name + description.</summary>
    [Serializable,
     AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class CmdAttribute : Attribute
    {
        /// <summary>
        /// Both values default to null when an attribute usage does not assign them.
        /// </summary>
        public string Description { get; set; } = null;

        public string Name { get; set; } = null;
    }

    /// <summary>Attribute marking the following +/-integerlike argument as being a named-and-short option/flag that appears "standalone" (left-handside empty).</summary>
    [Serializable,
     AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class CmdFlagAttribute : Attribute
    {
        /// <summary>
        /// Both values default to null when an attribute usage does not assign them.
        /// </summary>
        public string Short { get; set; } = null;

        public string Name { get; set; } = null;
    }

    /// <summary>Attribute marking that OS-environment-variables may be referred to using an exclamation-point prefix (e.g. "!HOME")</summary>
    /// <remarks>Must be accompanied by custom-type-soup-attribute.</remarks>
    [Serializable,
     AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class CmdEnvRawAttribute : Attribute
    {
        /// <summary>
        /// Reads "%*" when an attribute usage does not assign it.
        /// </summary>
        public string VarName { get; set; } = "%*";
    }

    /// <summary>Attribute marking that OS-environment-variable completions may be suffixed at a particular point on the completed-text, with a character specified.</summary>
    /// <remarks>Must be accompanied by <see cref="CmdEnvRawAttribute"/>.</remarks>
    [Serializable,
     AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class CmdEnvAttribute : Attribute
    {
        /// <summary>
        /// Reads null when an attribute usage does not assign it.
        /// </summary>
        public string Suffix { get; set; } = null;
    }
}
