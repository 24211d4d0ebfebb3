/*
 * Defines three immutable record types for command metadata: ArgInfo for a positional argument,
 * FlagInfo for a long/short option, and EnvVarInfo for an environment variable name, which
 * FlagInfo can carry as an optional EnvVar. Each type has value semantics. Two instances are equal
 * when all their fields are equal. Ordering compares fields one by one in declaration order and
 * stops at the first difference. Hashing folds the fields together in reverse order. The overloads
 * that take a comparer serve F# structural comparison and equality, while the plain overloads use
 * the F# generic comparer or the fields' own Equals.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace CommandTree;

/// Complete argument metadata
[CompilationMapping(SourceConstructFlags.RecordType)]
[Serializable]
public sealed class ArgInfo : IEquatable<ArgInfo>, IStructuralEquatable, IComparable<ArgInfo>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Name is field 0 and the first ordering key; ties fall through to TypeName, IsOptional,
    /// IsList, then Completions.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Name { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string TypeName { get; }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public bool IsOptional { get; }
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public bool IsList { get; }
    /// <summary>
    /// Every comparison, equality and hash member below calls methods on Completions directly, so
    /// it is expected to be non-null.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public ArgCompletionHint Completions { get; }

    /// <summary>
    /// Stores the arguments as given without validation; equality and hashing tolerate null
    /// strings, and hashing treats a null string as 0.
    /// </summary>
    public ArgInfo(string name, string typeName, bool isOptional, bool isList, ArgCompletionHint completions)
    {
        Name = name;
        TypeName = typeName;
        IsOptional = isOptional;
        IsList = isList;
        Completions = completions;
    }

    /// <summary>
    /// Formats with F# "%+A", which prints the record together with its field names.
    /// </summary>
    public override string ToString()
        => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ArgInfo, string>>(
            new PrintfFormat<FSharpFunc<ArgInfo, string>, Unit, string, string, ArgInfo>("%+A")).Invoke(this);

    /// <summary>
    /// Returns 1 for a null other, so null sorts first. Strings use ordinal order, so "B" sorts
    /// before "a". Bools become 0/1, so false sorts first: two args equal except IsOptional false
    /// vs true give 0.CompareTo(1) = -1.
    /// </summary>
    public int CompareTo(ArgInfo? obj)
    {
        if (obj is null) return 1;
        int i;
        // The F# generic comparer is used only for the final Completions comparison.
        IComparer cmp = LanguagePrimitives.GenericComparer;
        i = string.CompareOrdinal(Name, obj.Name);
        if (i != 0) return i;
        i = string.CompareOrdinal(TypeName, obj.TypeName);
        if (i != 0) return i;
        i = (IsOptional ? 1 : 0).CompareTo(obj.IsOptional ? 1 : 0);
        if (i != 0) return i;
        i = (IsList ? 1 : 0).CompareTo(obj.IsList ? 1 : 0);
        if (i != 0) return i;
        return Completions.CompareTo(obj.Completions, cmp);
    }
    /// <summary>
    /// Non-generic entry point; a non-ArgInfo object throws InvalidCastException, while null
    /// reaches the typed overload and returns 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ArgInfo)obj);
    /// <summary>
    /// Uses the same field order as the typed CompareTo but passes the caller's comparer on to
    /// Completions; a non-null object of another type throws at the cast.
    /// </summary>
    public int CompareTo(object? obj, IComparer? comp)
    {
        var other = (ArgInfo?)obj;
        if (other is null) return 1;
        int i;
        i = string.CompareOrdinal(Name, other.Name);
        if (i != 0) return i;
        i = string.CompareOrdinal(TypeName, other.TypeName);
        if (i != 0) return i;
        i = (IsOptional ? 1 : 0).CompareTo(other.IsOptional ? 1 : 0);
        if (i != 0) return i;
        i = (IsList ? 1 : 0).CompareTo(other.IsList ? 1 : 0);
        if (i != 0) return i;
        return Completions.CompareTo(other.Completions, comp);
    }
    /// <summary>
    /// Folds fields last to first. Each step adds the constant, the field hash, and the running
    /// hash shifted left 6 and right 2, wrapping around on overflow. The first step starts from 0,
    /// so its shift terms vanish and it yields -1640531527 plus Completions' hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer? comp)
    {
        unchecked
        {
            var hash = 0;
            hash = (-1640531527 + (Completions.GetHashCode(comp) + ((hash << 6) + (hash >> 2))));
            hash = (-1640531527 + ((IsList ? 1 : 0) + ((hash << 6) + (hash >> 2))));
            hash = (-1640531527 + ((IsOptional ? 1 : 0) + ((hash << 6) + (hash >> 2))));
            // A null string contributes 0, and string hashes come from string.GetHashCode rather
            // than the passed comparer.
            hash = (-1640531527 + ((TypeName == null ? 0 : TypeName.GetHashCode()) + ((hash << 6) + (hash >> 2))));
            hash = (-1640531527 + ((Name == null ? 0 : Name.GetHashCode()) + ((hash << 6) + (hash >> 2))));
            return hash;
        }
    }
    /// <summary>
    /// Routes through the F# generic equality comparer so the parameterless hash matches the
    /// structural one.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// Returns false at the first mismatching field; strings compare ordinally, and the comparer
    /// reaches only Completions.
    /// </summary>
    public bool Equals(ArgInfo? obj, IEqualityComparer? comp)
    {
        if (obj is null) return false;
        return
        string.Equals(Name, obj.Name)
        &&
        string.Equals(TypeName, obj.TypeName)
        &&
        IsOptional == obj.IsOptional
        &&
        IsList == obj.IsList
        &&
        Completions.Equals(obj.Completions, comp);
    }
    public bool Equals(object? obj, IEqualityComparer? comp)
    {
        return obj is ArgInfo other && Equals(other, comp);
    }
    /// <summary>
    /// Same fields as the comparer overload, but calls Completions' own Equals without a comparer;
    /// a null other returns false.
    /// </summary>
    public bool Equals(ArgInfo? obj)
    {
        if (obj is null) return false;
        return
        string.Equals(Name, obj.Name)
        &&
        string.Equals(TypeName, obj.TypeName)
        &&
        IsOptional == obj.IsOptional
        &&
        IsList == obj.IsList
        &&
        Completions.Equals(obj.Completions);
    }
    /// <summary>
    /// Returns false for null or any non-ArgInfo object instead of throwing.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        return obj is ArgInfo other && Equals(other);
    }
}

/// Metadata about environment variable mapping
[CompilationMapping(SourceConstructFlags.RecordType)]
[Serializable]
public sealed class EnvVarInfo : IEquatable<EnvVarInfo>, IStructuralEquatable, IComparable<EnvVarInfo>, IComparable, IStructuralComparable
{
    /// <summary>
    /// VarName is the only field, so EnvVarInfo's equality, order and hash depend on it alone.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string VarName { get; }

    public EnvVarInfo(string varName)
    {
        VarName = varName;
    }

    public override string ToString()
        => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<EnvVarInfo, string>>(
            new PrintfFormat<FSharpFunc<EnvVarInfo, string>, Unit, string, string, EnvVarInfo>("%+A")).Invoke(this);

    /// <summary>
    /// Null sorts first (returns 1); otherwise plain ordinal order, e.g. "HOME" before "PATH".
    /// </summary>
    public int CompareTo(EnvVarInfo? obj)
    {
        if (obj is null) return 1;
        return string.CompareOrdinal(VarName, obj.VarName);
    }
    public int CompareTo(object obj) => CompareTo((EnvVarInfo)obj);
    /// <summary>
    /// comp is ignored because the only field is a string compared ordinally; a non-EnvVarInfo
    /// object throws at the cast.
    /// </summary>
    public int CompareTo(object? obj, IComparer? comp)
    {
        var other = (EnvVarInfo?)obj;
        if (other is null) return 1;
        return string.CompareOrdinal(VarName, other.VarName);
    }
    public int GetHashCode(IEqualityComparer? comp)
    {
        unchecked
        {
            var hash = 0;
            // With one field and a start of 0, the result is -1640531527 plus VarName's hash; a
            // null VarName yields exactly -1640531527.
            hash = (-1640531527 + ((VarName == null ? 0 : VarName.GetHashCode()) + ((hash << 6) + (hash >> 2))));
            return hash;
        }
    }
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// comp is not used; equality is ordinal on VarName, and two null names count as equal.
    /// </summary>
    public bool Equals(EnvVarInfo? obj, IEqualityComparer? comp)
    {
        if (obj is null) return false;
        return string.Equals(VarName, obj.VarName);
    }
    public bool Equals(object? obj, IEqualityComparer? comp)
    {
        return obj is EnvVarInfo other && Equals(other, comp);
    }
    public bool Equals(EnvVarInfo? obj)
    {
        if (obj is null) return false;
        return string.Equals(VarName, obj.VarName);
    }
    public sealed override bool Equals(object obj)
    {
        return obj is EnvVarInfo other && Equals(other);
    }
}

/// Metadata about a command flag (--name or -n)
[CompilationMapping(SourceConstructFlags.RecordType)]
[Serializable]
public sealed class FlagInfo : IEquatable<FlagInfo>, IStructuralEquatable, IComparable<FlagInfo>, IComparable, IStructuralComparable
{
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string LongName { get; }
    /// <summary>
    /// ShortName is an F# option, so None is null here; it is compared through F# generic
    /// comparison and equality, not as a string.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpOption<string> ShortName { get; }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string TypeName { get; }
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public bool IsBool { get; }
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public string Description { get; }
    /// <summary>
    /// When Some, the EnvVarInfo is compared, hashed and tested for equality through the F# generic
    /// helpers below.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public FSharpOption<EnvVarInfo> EnvVar { get; }

    public FlagInfo(string longName, FSharpOption<string> shortName, string typeName, bool isBool, string description, FSharpOption<EnvVarInfo> envVar)
    {
        LongName = longName;
        ShortName = shortName;
        TypeName = typeName;
        IsBool = isBool;
        Description = description;
        EnvVar = envVar;
    }

    public override string ToString()
        => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FlagInfo, string>>(
            new PrintfFormat<FSharpFunc<FlagInfo, string>, Unit, string, string, FlagInfo>("%+A")).Invoke(this);

    /// <summary>
    /// Compares LongName, ShortName, TypeName, IsBool, Description, then EnvVar. The options go
    /// through F# generic comparison, which puts None before Some, so with the same LongName a flag
    /// without a short name sorts before one with "-v".
    /// </summary>
    public int CompareTo(FlagInfo? obj)
    {
        if (obj is null) return 1;
        int i;
        IComparer cmp = LanguagePrimitives.GenericComparer;
        i = string.CompareOrdinal(LongName, obj.LongName);
        if (i != 0) return i;
        i = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(cmp, ShortName, obj.ShortName);
        if (i != 0) return i;
        i = string.CompareOrdinal(TypeName, obj.TypeName);
        if (i != 0) return i;
        i = (IsBool ? 1 : 0).CompareTo(obj.IsBool ? 1 : 0);
        if (i != 0) return i;
        i = string.CompareOrdinal(Description, obj.Description);
        if (i != 0) return i;
        // EnvVar is compared last, so two flags differing only in their mapping are ordered by
        // that mapping alone.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(cmp, EnvVar, obj.EnvVar);
    }
    public int CompareTo(object obj) => CompareTo((FlagInfo)obj);
    /// <summary>
    /// Same order as the typed overload, but passes the caller's comparer into both option
    /// comparisons.
    /// </summary>
    public int CompareTo(object? obj, IComparer? comp)
    {
        var other = (FlagInfo?)obj;
        if (other is null) return 1;
        int i;
        i = string.CompareOrdinal(LongName, other.LongName);
        if (i != 0) return i;
        i = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ShortName, other.ShortName);
        if (i != 0) return i;
        i = string.CompareOrdinal(TypeName, other.TypeName);
        if (i != 0) return i;
        i = (IsBool ? 1 : 0).CompareTo(other.IsBool ? 1 : 0);
        if (i != 0) return i;
        i = string.CompareOrdinal(Description, other.Description);
        if (i != 0) return i;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, EnvVar, other.EnvVar);
    }
    public int GetHashCode(IEqualityComparer? comp)
    {
        // A null comparer is replaced by the F# generic one, because comp.GetHashCode is called
        // directly for most fields below.
        if (comp is null) comp = LanguagePrimitives.GenericEqualityComparer;
        unchecked
        {
            var hash = 0;
            // Fields are folded in reverse declaration order starting with EnvVar; LongName comes
            // last and is hashed with string.GetHashCode instead of comp.
            hash = (-1640531527 + (comp.GetHashCode(EnvVar) + ((hash << 6) + (hash >> 2))));
            hash = (-1640531527 + (comp.GetHashCode(Description) + ((hash << 6) + (hash >> 2))));
            hash = (-1640531527 + ((IsBool ? 1 : 0) + ((hash << 6) + (hash >> 2))));
            hash = (-1640531527 + (comp.GetHashCode(TypeName) + ((hash << 6) + (hash >> 2))));
            hash = (-1640531527 + (comp.GetHashCode(ShortName) + ((hash << 6) + (hash >> 2))));
            hash = (-1640531527 + ((LongName == null ? 0 : LongName.GetHashCode()) + ((hash << 6) + (hash >> 2))));
            return hash;
        }
    }
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// Strings compare ordinally; the comparer is used only for the ShortName and EnvVar options.
    /// </summary>
    public bool Equals(FlagInfo? obj, IEqualityComparer? comp)
    {
        if (obj is null) return false;
        return
        string.Equals(LongName, obj.LongName)
        &&
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ShortName, obj.ShortName)
        &&
        string.Equals(TypeName, obj.TypeName)
        &&
        IsBool == obj.IsBool
        &&
        string.Equals(Description, obj.Description)
        &&
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, EnvVar, obj.EnvVar);
    }
    public bool Equals(object? obj, IEqualityComparer? comp)
    {
        return obj is FlagInfo other && Equals(other, comp);
    }
    /// <summary>
    /// Uses F# generic equality for the two options, so two None values are equal, and two Some
    /// values are equal when their contents are.
    /// </summary>
    public bool Equals(FlagInfo? obj)
    {
        if (obj is null) return false;
        return
        string.Equals(LongName, obj.LongName)
        &&
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(ShortName, obj.ShortName)
        &&
        string.Equals(TypeName, obj.TypeName)
        &&
        IsBool == obj.IsBool
        &&
        string.Equals(Description, obj.Description)
        &&
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(EnvVar, obj.EnvVar);
    }
    /// <summary>
    /// Returns false for null or a non-FlagInfo object instead of throwing.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        return obj is FlagInfo other && Equals(other);
    }
}
