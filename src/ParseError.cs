/*
 * Models the outcomes a command-line parse can report as a closed set of seven cases, each
 * identified by an integer tag from 0 to 6. Six cases are nested subclasses carrying strings or
 * FSharpList<string> payloads, and VersionRequested is one shared instance with no payload.
 * Callers build values through the static New* factories or the VersionRequested property, then
 * branch on Tag, the Is* properties or a type test on the nested classes. Equality, ordering and
 * hashing are structural: they compare the tag first and then the payload fields in declaration
 * order through CompareCases, EqualsCases and HashCase. Nested proxy classes shape what a debugger
 * shows for each case.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace CommandTree;

/// <summary>
/// Base type of every case; its constructor is internal, so code outside the assembly can only
/// obtain instances through the factories and the VersionRequested property, which keeps each tag
/// paired with the right payload shape.
/// </summary>
[CompilationMapping(SourceConstructFlags.SumType)]
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
public class ParseError : IEquatable<ParseError>, IComparable<ParseError>, IComparable, IStructuralEquatable, IStructuralComparable
{
    /// <summary>
    /// Case discriminator set once at construction: 0 HelpRequested, 1 VersionRequested, 2
    /// UnknownCommand, 3 InvalidArguments, 4 AmbiguousArgument, 5 UnknownFlag, 6 DuplicateFlag;
    /// comparison, equality and hashing all begin with it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// The VersionRequested case has no fields, so a single instance with tag 1 is created once and
    /// handed out every time instead of allocating per use.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ParseError _unique_VersionRequested = new ParseError(1);

    /// <summary>
    /// Stores the tag only; each nested subclass passes its own fixed tag here, and only the
    /// VersionRequested singleton is built directly on the base type.
    /// </summary>
    [DebuggerNonUserCode]
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes, typeof(ParseError))]
    internal ParseError(int _tag)
    {
        this._tag = _tag;
    }

    /// <summary>
    /// Builds the tag 0 case; the path list is stored as given, with no check for null or
    /// emptiness.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static ParseError NewHelpRequested(FSharpList<string> _path)
    {
        return new HelpRequested(_path);
    }

    /// <summary>
    /// Each Is* property tests Tag against one fixed number, so it agrees with a type test on the
    /// matching nested class as long as the constructors keep their tags.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsHelpRequested
    {
        [DebuggerNonUserCode]
        get
        {
            return Tag == 0;
        }
    }

    /// <summary>
    /// Returns the shared tag 1 instance, so every VersionRequested value is the same object and
    /// reference equality also holds between them.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static ParseError VersionRequested
    {
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        get
        {
            return _unique_VersionRequested;
        }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsVersionRequested
    {
        [DebuggerNonUserCode]
        get
        {
            return Tag == 1;
        }
    }

    /// <summary>
    /// Builds the tag 2 case from the unmatched input and the group path it was looked up under;
    /// both values are stored unchanged, null included.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static ParseError NewUnknownCommand(string _input, FSharpList<string> _groupPath)
    {
        return new UnknownCommand(_input, _groupPath);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsUnknownCommand
    {
        [DebuggerNonUserCode]
        get
        {
            return Tag == 2;
        }
    }

    /// <summary>
    /// Builds the tag 3 case pairing a command name with a message; neither string is validated.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static ParseError NewInvalidArguments(string _command, string _message)
    {
        return new InvalidArguments(_command, _message);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsInvalidArguments
    {
        [DebuggerNonUserCode]
        get
        {
            return Tag == 3;
        }
    }

    /// <summary>
    /// Builds the tag 4 case from the input and the list of candidates it could match; an empty or
    /// null candidate list is accepted as is.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static ParseError NewAmbiguousArgument(string _input, FSharpList<string> _candidates)
    {
        return new AmbiguousArgument(_input, _candidates);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAmbiguousArgument
    {
        [DebuggerNonUserCode]
        get
        {
            return Tag == 4;
        }
    }

    /// <summary>
    /// Builds the tag 5 case holding the flag, the command it was given to and the list of valid
    /// flags, stored in that field order, which is also the order used when comparing and hashing.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static ParseError NewUnknownFlag(string _flag, string _command, FSharpList<string> _validFlags)
    {
        return new UnknownFlag(_flag, _command, _validFlags);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsUnknownFlag
    {
        [DebuggerNonUserCode]
        get
        {
            return Tag == 5;
        }
    }

    /// <summary>
    /// Builds the tag 6 case from the repeated flag and its command.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static ParseError NewDuplicateFlag(string _flag, string _command)
    {
        return new DuplicateFlag(_flag, _command);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDuplicateFlag
    {
        [DebuggerNonUserCode]
        get
        {
            return Tag == 6;
        }
    }

    /// <summary>
    /// Exposes the discriminator; callers can switch on it instead of testing types, with the
    /// numbering given on the _tag field.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode]
        get
        {
            return _tag;
        }
    }

    /// <summary>
    /// Backs the DebuggerDisplay attribute on this type and on each case, formatting the value with
    /// the F# %A printer at the precision in the format string.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ParseError, string>, Unit, string, string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// Produces the F# structured text of the value, case name plus payload, via the %+A printer
    /// rather than the default type name.
    /// </summary>
    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ParseError, string>, Unit, string, string, ParseError>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders values by tag first and only looks at payloads when both tags match; a null argument
    /// sorts before any instance, so a non-null value compared with null returns 1.
    /// </summary>
    public int CompareTo(ParseError obj)
    {
        if (this == null)
        {
            if (obj == null)
            {
                return 0;
            }

            return -1;
        }

        if (obj == null)
        {
            return 1;
        }

        // Same case on both sides, so the payloads decide; list fields use the F# generic
        // comparer, which compares list elements in order.
        if (_tag == obj._tag)
        {
            return CompareCases(this, obj, LanguagePrimitives.GenericComparer);
        }

        // Different cases order by tag difference, e.g. UnknownCommand (2) against
        // InvalidArguments (3) gives 2 - 3 = -1, and HelpRequested against DuplicateFlag gives -6;
        // the tags stay within 0 to 6, so the subtraction cannot overflow.
        return _tag - obj._tag;
    }

    /// <summary>
    /// Non-generic form for IComparable; the cast throws InvalidCastException when obj is some
    /// other type, while a null obj casts to null and yields 1.
    /// </summary>
    public int CompareTo(object obj)
    {
        return CompareTo((ParseError)obj);
    }

    /// <summary>
    /// Structural comparison for IStructuralComparable; it follows the same tag-then-payload order
    /// as CompareTo(ParseError) but hands list fields to the caller's comparer instead of the
    /// generic one.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // The cast throws InvalidCastException for an argument of another type; null passes
        // through and is handled below.
        ParseError parseError = (ParseError)obj;
        if (this == null)
        {
            if (parseError == null)
            {
                return 0;
            }

            return -1;
        }

        if (parseError == null)
        {
            return 1;
        }

        if (_tag == parseError._tag)
        {
            return CompareCases(this, parseError, comp);
        }

        return _tag - parseError._tag;
    }

    /// <summary>
    /// Hash for IStructuralEquatable; lists are hashed with the supplied comparer, while string
    /// fields always use their own GetHashCode regardless of comp.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            return HashCase(this, comp);
        }

        return 0;
    }

    /// <summary>
    /// Sealed so every case shares one hash rule, which has to stay consistent with the sealed
    /// Equals overrides: values that compare equal produce the same tag and field hashes.
    /// </summary>
    public sealed override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Structural equality with a caller-supplied comparer, applied only to the list fields;
    /// strings are always compared ordinally inside EqualsCases.
    /// </summary>
    public bool Equals(ParseError obj, IEqualityComparer comp)
    {
        if (this == null)
        {
            return obj == null;
        }

        // A null obj yields false.
        if (obj != null)
        {
            if (_tag == obj._tag)
            {
                return EqualsCases(this, obj, comp);
            }

            return false;
        }

        return false;
    }

    /// <summary>
    /// Returns false for null or any non-ParseError object instead of throwing, unlike the
    /// CompareTo overloads, which cast.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        return obj is ParseError parseError && Equals(parseError, comp);
    }

    /// <summary>
    /// Typed equality used by the object override: two values are equal when their tags match and
    /// every payload field matches, so two separately built InvalidArguments("run", "x") values are
    /// equal.
    /// </summary>
    public bool Equals(ParseError obj)
    {
        if (this == null)
        {
            if (obj == null)
            {
                return true;
            }

            return false;
        }

        if (obj != null)
        {
            if (_tag == obj._tag)
            {
                // Uses the F# equivalence-relation comparer for list fields, the variant behind
                // plain Equals, while the IEqualityComparer overload above defers to whatever
                // comparer it is given.
                return EqualsCases(this, obj, LanguagePrimitives.GenericEqualityERComparer);
            }

            return false;
        }

        return false;
    }

    /// <summary>
    /// Sealed so no case can redefine equality; anything that is not a ParseError, null included,
    /// is unequal.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        if (obj is ParseError parseError)
        {
            return Equals(parseError);
        }

        return false;
    }

    /// <summary>
    /// Compares payloads field by field in declaration order and stops at the first nonzero result;
    /// callers only reach it after checking that both tags match, so the paired type tests succeed
    /// for the case at hand.
    /// </summary>
    private static int CompareCases(ParseError x, ParseError y, IComparer comp)
    {
        int result;
        switch (x)
        {
            case HelpRequested a when y is HelpRequested b:
                return comp.Compare(a._path, b._path);
            case UnknownCommand a when y is UnknownCommand b:
                // Ordinal comparison ranks strings by UTF-16 code units, ignoring culture, so
                // "Run" sorts before "run"; a null string sorts before any non-null one.
                result = string.CompareOrdinal(a._input, b._input);
                return result != 0 ? result : comp.Compare(a._groupPath, b._groupPath);
            case InvalidArguments a when y is InvalidArguments b:
                result = string.CompareOrdinal(a._command, b._command);
                return result != 0 ? result : string.CompareOrdinal(a._message, b._message);
            case AmbiguousArgument a when y is AmbiguousArgument b:
                result = string.CompareOrdinal(a._input, b._input);
                return result != 0 ? result : comp.Compare(a._candidates, b._candidates);
            case UnknownFlag a when y is UnknownFlag b:
                // For two UnknownFlag values with flags "-a" and "-b" the ordinal result is
                // negative and returned at once, so the command and valid-flag list are never
                // compared.
                result = string.CompareOrdinal(a._flag, b._flag);
                if (result != 0)
                {
                    return result;
                }

                result = string.CompareOrdinal(a._command, b._command);
                return result != 0 ? result : comp.Compare(a._validFlags, b._validFlags);
            case DuplicateFlag a when y is DuplicateFlag b:
                result = string.CompareOrdinal(a._flag, b._flag);
                return result != 0 ? result : string.CompareOrdinal(a._command, b._command);
            // Reached for VersionRequested, which carries no fields, so two VersionRequested
            // values compare as 0.
            default:
                return 0;
        }
    }

    /// <summary>
    /// Checks payload fields in the same order as CompareCases and short-circuits at the first
    /// mismatch; like CompareCases it is called only after the tags were found equal.
    /// </summary>
    private static bool EqualsCases(ParseError x, ParseError y, IEqualityComparer comp)
    {
        switch (x)
        {
            case HelpRequested a when y is HelpRequested b:
                return comp.Equals(a._path, b._path);
            case UnknownCommand a when y is UnknownCommand b:
                // string.Equals on two strings is ordinal and case-sensitive, matching both the
                // ordinal comparison in CompareCases and the hash in HashString.
                return string.Equals(a._input, b._input) && comp.Equals(a._groupPath, b._groupPath);
            case InvalidArguments a when y is InvalidArguments b:
                return string.Equals(a._command, b._command) && string.Equals(a._message, b._message);
            case AmbiguousArgument a when y is AmbiguousArgument b:
                return string.Equals(a._input, b._input) && comp.Equals(a._candidates, b._candidates);
            case UnknownFlag a when y is UnknownFlag b:
                return string.Equals(a._flag, b._flag) && string.Equals(a._command, b._command) && comp.Equals(a._validFlags, b._validFlags);
            case DuplicateFlag a when y is DuplicateFlag b:
                return string.Equals(a._flag, b._flag) && string.Equals(a._command, b._command);
            // Only VersionRequested falls through here; with no payload, matching tags alone make
            // two values equal.
            default:
                return true;
        }
    }

    /// <summary>
    /// Seeds the hash with the tag and folds in each payload field in declaration order, so equal
    /// values always produce equal hashes and the same field values under different cases still
    /// tend to differ.
    /// </summary>
    private static int HashCase(ParseError x, IEqualityComparer comp)
    {
        // VersionRequested matches no case below, so its hash is just its tag, 1; a HelpRequested
        // with a null path hashes to Mix(0, 0) = 0.
        int hash = x._tag;
        switch (x)
        {
            case HelpRequested a:
                hash = Mix(hash, HashList(a._path, comp));
                break;
            case UnknownCommand a:
                hash = Mix(hash, HashString(a._input));
                hash = Mix(hash, HashList(a._groupPath, comp));
                break;
            case InvalidArguments a:
                hash = Mix(hash, HashString(a._command));
                hash = Mix(hash, HashString(a._message));
                break;
            case AmbiguousArgument a:
                hash = Mix(hash, HashString(a._input));
                hash = Mix(hash, HashList(a._candidates, comp));
                break;
            case UnknownFlag a:
                hash = Mix(hash, HashString(a._flag));
                hash = Mix(hash, HashString(a._command));
                hash = Mix(hash, HashList(a._validFlags, comp));
                break;
            case DuplicateFlag a:
                hash = Mix(hash, HashString(a._flag));
                hash = Mix(hash, HashString(a._command));
                break;
        }

        return hash;
    }

    /// <summary>
    /// Multiply-and-add fold in which each earlier field is scaled before the next is added, so
    /// swapping two field values usually changes the result; the multiplication wraps on overflow
    /// because the code runs unchecked by default.
    /// </summary>
    private static int Mix(int hash, int fieldHash)
    {
        return hash * -1640531527 + fieldHash;
    }

    /// <summary>
    /// A null string contributes 0; otherwise the hash comes from string.GetHashCode, which on
    /// modern .NET differs between processes, so these hashes should not be stored or sent
    /// elsewhere.
    /// </summary>
    private static int HashString(string value)
    {
        return value == null ? 0 : value.GetHashCode();
    }

    /// <summary>
    /// A null list contributes 0; otherwise the comparer hashes the list structurally, so two lists
    /// with the same elements in the same order give the same value.
    /// </summary>
    private static int HashList(FSharpList<string> value, IEqualityComparer comp)
    {
        return value == null ? 0 : comp.GetHashCode(value);
    }

    /// <summary>
    /// Tag 0 case carrying a path list; the internal constructor keeps creation behind
    /// NewHelpRequested.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(HelpRequestedProxy))]
    [SpecialName]
    public class HelpRequested : ParseError
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpList<string> _path;

        /// <summary>
        /// Passes tag 0 to the base so Tag, IsHelpRequested and the type test all agree on this
        /// case.
        /// </summary>
        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(ParseError))]
        internal HelpRequested(FSharpList<string> _path)
            : base(0)
        {
            this._path = _path;
        }

        /// <summary>
        /// Lower-case property names mirror the payload field names; each getter returns the stored
        /// reference without copying it.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public FSharpList<string> path
        {
            [DebuggerNonUserCode]
            get
            {
                return _path;
            }
        }
    }

    /// <summary>
    /// Tag 2 case holding the unmatched input and the group path; both fields are readonly and set
    /// only by the constructor.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(UnknownCommandProxy))]
    [SpecialName]
    public class UnknownCommand : ParseError
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _input;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpList<string> _groupPath;

        /// <summary>
        /// Passes tag 2; the field order set here, input then groupPath, is the order CompareCases,
        /// EqualsCases and HashCase follow.
        /// </summary>
        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(ParseError))]
        internal UnknownCommand(string _input, FSharpList<string> _groupPath)
            : base(2)
        {
            this._input = _input;
            this._groupPath = _groupPath;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public string input
        {
            [DebuggerNonUserCode]
            get
            {
                return _input;
            }
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
        public FSharpList<string> groupPath
        {
            [DebuggerNonUserCode]
            get
            {
                return _groupPath;
            }
        }
    }

    /// <summary>
    /// Tag 3 case pairing a command with a message; both are plain strings compared ordinally.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(InvalidArgumentsProxy))]
    [SpecialName]
    public class InvalidArguments : ParseError
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _command;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _message;

        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(ParseError))]
        internal InvalidArguments(string _command, string _message)
            : base(3)
        {
            this._command = _command;
            this._message = _message;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public string command
        {
            [DebuggerNonUserCode]
            get
            {
                return _command;
            }
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
        public string message
        {
            [DebuggerNonUserCode]
            get
            {
                return _message;
            }
        }
    }

    /// <summary>
    /// Tag 4 case holding the input and its candidate list; the list is kept as the caller's
    /// reference.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(AmbiguousArgumentProxy))]
    [SpecialName]
    public class AmbiguousArgument : ParseError
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _input;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpList<string> _candidates;

        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(ParseError))]
        internal AmbiguousArgument(string _input, FSharpList<string> _candidates)
            : base(4)
        {
            this._input = _input;
            this._candidates = _candidates;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public string input
        {
            [DebuggerNonUserCode]
            get
            {
                return _input;
            }
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
        public FSharpList<string> candidates
        {
            [DebuggerNonUserCode]
            get
            {
                return _candidates;
            }
        }
    }

    /// <summary>
    /// Tag 5 case with three fields, the only case that has more than two; all three participate in
    /// comparison, equality and hashing in declaration order.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(UnknownFlagProxy))]
    [SpecialName]
    public class UnknownFlag : ParseError
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _flag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _command;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpList<string> _validFlags;

        /// <summary>
        /// Passes tag 5 and stores flag, command and validFlags without checking them.
        /// </summary>
        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(ParseError))]
        internal UnknownFlag(string _flag, string _command, FSharpList<string> _validFlags)
            : base(5)
        {
            this._flag = _flag;
            this._command = _command;
            this._validFlags = _validFlags;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        public string flag
        {
            [DebuggerNonUserCode]
            get
            {
                return _flag;
            }
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 5, 1)]
        public string command
        {
            [DebuggerNonUserCode]
            get
            {
                return _command;
            }
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 5, 2)]
        public FSharpList<string> validFlags
        {
            [DebuggerNonUserCode]
            get
            {
                return _validFlags;
            }
        }
    }

    /// <summary>
    /// Tag 6 case holding a flag and its command, both compared ordinally.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(DuplicateFlagProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [SpecialName]
    public class DuplicateFlag : ParseError
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _flag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _command;

        /// <summary>
        /// Passes tag 6, the highest tag, which keeps every tag difference in CompareTo between -6
        /// and 6.
        /// </summary>
        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(ParseError))]
        internal DuplicateFlag(string _flag, string _command)
            : base(6)
        {
            this._flag = _flag;
            this._command = _command;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        public string flag
        {
            [DebuggerNonUserCode]
            get
            {
                return _flag;
            }
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 6, 1)]
        public string command
        {
            [DebuggerNonUserCode]
            get
            {
                return _command;
            }
        }
    }

    /// <summary>
    /// Debugger view for HelpRequested named by its DebuggerTypeProxy attribute; it reads the
    /// internal field directly, so the debugger shows the payload under the same name as the public
    /// property.
    /// </summary>
    [SpecialName]
    internal class HelpRequestedProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal HelpRequested _obj;

        /// <summary>
        /// The debugger supplies the case instance being inspected; the proxy only holds a
        /// reference to it and never changes it.
        /// </summary>
        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(ParseError))]
        public HelpRequestedProxy(HelpRequested obj)
        {
            _obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public FSharpList<string> path
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj._path;
            }
        }
    }

    /// <summary>
    /// Debugger view for UnknownCommand exposing input and groupPath straight from the case's
    /// fields.
    /// </summary>
    [SpecialName]
    internal class UnknownCommandProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal UnknownCommand _obj;

        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(ParseError))]
        public UnknownCommandProxy(UnknownCommand obj)
        {
            _obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public string input
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj._input;
            }
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
        public FSharpList<string> groupPath
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj._groupPath;
            }
        }
    }

    /// <summary>
    /// Debugger view for InvalidArguments exposing command and message.
    /// </summary>
    [SpecialName]
    internal class InvalidArgumentsProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal InvalidArguments _obj;

        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(ParseError))]
        public InvalidArgumentsProxy(InvalidArguments obj)
        {
            _obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public string command
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj._command;
            }
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
        public string message
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj._message;
            }
        }
    }

    /// <summary>
    /// Debugger view for AmbiguousArgument exposing input and candidates.
    /// </summary>
    [SpecialName]
    internal class AmbiguousArgumentProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AmbiguousArgument _obj;

        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(ParseError))]
        public AmbiguousArgumentProxy(AmbiguousArgument obj)
        {
            _obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public string input
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj._input;
            }
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
        public FSharpList<string> candidates
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj._candidates;
            }
        }
    }

    /// <summary>
    /// Debugger view for UnknownFlag exposing all three fields in declaration order.
    /// </summary>
    [SpecialName]
    internal class UnknownFlagProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal UnknownFlag _obj;

        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(ParseError))]
        public UnknownFlagProxy(UnknownFlag obj)
        {
            _obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        public string flag
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj._flag;
            }
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 5, 1)]
        public string command
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj._command;
            }
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 5, 2)]
        public FSharpList<string> validFlags
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj._validFlags;
            }
        }
    }

    /// <summary>
    /// Debugger view for DuplicateFlag exposing flag and command; like the other proxies its
    /// getters return the case's field references unchanged.
    /// </summary>
    [SpecialName]
    internal class DuplicateFlagProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DuplicateFlag _obj;

        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(ParseError))]
        public DuplicateFlagProxy(DuplicateFlag obj)
        {
            _obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        public string flag
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj._flag;
            }
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 6, 1)]
        public string command
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj._command;
            }
        }
    }
}
