/*
 * Defines two property attributes, one carrying static completion values and one marking file-path
 * completion, each keyed by a field index, plus a closed hint type with three cases: no
 * completion, a list of values, or a file path. The hint type identifies its cases through Tag.
 * The two caseless hints are shared singletons, while Values wraps an FSharpList of strings.
 * Equality, hashing and ordering all check the case first and look at list contents only for
 * Values.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace CommandTree
{
    /// <summary>Built-in/inbuilt augmentation attribute for setting up suggested/recommended completions.</summary>
    [Serializable,
     AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class CmdCompletionAttribute : Attribute
    {
        /// <summary>The static-values to consider.</summary>
        public string[] Values { get; set; } = new string[] { };

        /// <summary>Which CLI-field-index to which the completion-values apply.</summary>
        public int FieldIndex { get; set; } = -1;
    }

    /// <summary>Built-in/inbuilt completion-neet attribute, for dealing with filesystem paths/files.</summary>
    [Serializable,
     AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class CmdFileCompletionAttribute : Attribute
    {
        /// <summary>Which CLI-field-index to which this file-completion applies.</summary>
        public int FieldIndex { get; set; } = -1;
    }

    /// <summary>Hierarchy of suggested completion-values.</summary>
    [Serializable,
     SuppressMessage("Style", "IDE1006", Justification = "Clarity")]
    public abstract class ArgCompletionHint : IEquatable<ArgCompletionHint>, IStructuralEquatable, IComparable<ArgCompletionHint>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Shared instance for the no-completion case; NoCompletion hands out this same object on
        /// every read, and FilePath does likewise with uniqueFilePath.
        /// </summary>
        internal static readonly ArgCompletionHint uniqueNoCompletion = new NoCompletionCase();

        internal static readonly ArgCompletionHint uniqueFilePath = new FilePathCase();

        /// <summary>
        /// The internal constructor limits subclasses to this assembly, which keeps the three
        /// nested case classes as the known set that Tag and the switches below handle.
        /// </summary>
        internal ArgCompletionHint()
        {
        }

        public static ArgCompletionHint NoCompletion => uniqueNoCompletion;

        public bool IsNoCompletion => this is NoCompletionCase;

        /// <summary>
        /// Each call builds a new Values hint around the given list, unlike the two caseless hints,
        /// which are shared.
        /// </summary>
        public static ArgCompletionHint NewValues(FSharpList<string> item)
        {
            return new Values(item);
        }

        public bool IsValues => this is Values;

        public static ArgCompletionHint FilePath => uniqueFilePath;

        public bool IsFilePath => this is FilePathCase;

        /// <summary>
        /// Numbers the cases FilePath 2, Values 1 and anything else 0, which is the no-completion
        /// case; ordering and hashing rely on these numbers.
        /// </summary>
        public int Tag
        {
            get
            {
                switch (this)
                {
                    case FilePathCase _:
                        return 2;

                    case Values _:
                        return 1;

                    default:
                        return 0;
                }
            }
        }

        public override string ToString()
        {
            switch (this)
            {
                case Values values:
                    // Quotes each value and joins them with "; ", so a list of a and b renders as
                    // Values ["a"; "b"].
                    return "Values [" + string.Join("; ", values.Item.Select(v => "\"" + v + "\"")) + "]";

                case FilePathCase _:
                    return "FilePath";

                default:
                    return "NoCompletion";
            }
        }

        /// <summary>
        /// A null argument returns 1, so any hint sorts after null. Differing cases return the tag
        /// difference, giving NoCompletion &lt; Values &lt; FilePath; for example, Values against
        /// FilePath gives 1 - 2 = -1.
        /// </summary>
        public int CompareTo(ArgCompletionHint obj)
        {
            if (obj == null)
            {
                return 1;
            }

            int thisTag = Tag;
            int objTag = obj.Tag;
            if (thisTag != objTag)
            {
                return thisTag - objTag;
            }

            switch (this)
            {
                case Values values:
                    // The cast holds because equal tags mean obj is also a Values; the lists are
                    // then compared element by element with GenericComparer.
                    return values.Item.CompareTo(((Values)obj).Item, LanguagePrimitives.GenericComparer);

                default:
                    return 0;
            }
        }

        public int CompareTo(object obj)
        {
            // Casting an argument that is not an ArgCompletionHint throws InvalidCastException
            // rather than returning a result.
            return CompareTo((ArgCompletionHint)obj);
        }

        /// <summary>
        /// Same ordering as the typed overload, but list elements are compared with the caller's
        /// comparer instead of GenericComparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var other = (ArgCompletionHint)obj;
            if (other == null)
            {
                return 1;
            }

            int thisTag = Tag;
            int otherTag = other.Tag;
            if (thisTag != otherTag)
            {
                return thisTag - otherTag;
            }

            switch (this)
            {
                case Values values:
                    return values.Item.CompareTo(((Values)other).Item, comp);

                default:
                    return 0;
            }
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            switch (this)
            {
                case Values values:
                    // (1 << 6) + (1 >> 2) is 64 + 0, so a Values hint hashes to -1640531527 +
                    // listHash + 64, while the caseless hints hash to their Tag, 0 or 2.
                    return -1640531527 + (values.Item.GetHashCode(comp) + ((1 << 6) + (1 >> 2)));

                default:
                    return Tag;
            }
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(ArgCompletionHint obj, IEqualityComparer comp)
        {
            // The tag check runs before the cast below, so comparing hints of different cases
            // returns false instead of throwing.
            if (obj == null || Tag != obj.Tag)
            {
                return false;
            }

            switch (this)
            {
                case Values values:
                    return ((IStructuralEquatable)values.Item).Equals(((Values)obj).Item, comp);

                default:
                    return true;
            }
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            switch (obj)
            {
                case ArgCompletionHint o:
                    return Equals(o, comp);

                default:
                    return false;
            }
        }

        public bool Equals(ArgCompletionHint other)
        {
            if (other == null || Tag != other.Tag)
            {
                return false;
            }

            switch (this)
            {
                case Values values:
                    // Values hints are equal only when their lists hold equal strings in the same
                    // order; caseless hints with equal tags are always equal.
                    return LanguagePrimitives.GenericEqualityER(values.Item, ((Values)other).Item);

                default:
                    return true;
            }
        }

        public sealed override bool Equals(object obj)
        {
            switch (obj)
            {
                case ArgCompletionHint o:
                    return Equals(o);

                default:
                    return false;
            }
        }

        [Serializable]
        internal class NoCompletionCase : ArgCompletionHint
        {
            internal NoCompletionCase()
            {
            }
        }

        [Serializable]
        public class Values : ArgCompletionHint
        {
            /// <summary>
            /// Holds the suggested completion strings; Item exposes this same list.
            /// </summary>
            internal readonly FSharpList<string> item;

            internal Values(FSharpList<string> item)
            {
                this.item = item;
            }

            public FSharpList<string> Item => item;
        }

        [Serializable]
        internal class FilePathCase : ArgCompletionHint
        {
            internal FilePathCase()
            {
            }
        }
    }
}
