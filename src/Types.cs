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
    /// Equality, ordering and hashing all cover every property below. Adding a property means
    /// extending CompareTo, Equals and GetHashCode together, or equal values could hash or sort
    /// apart.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Name { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string TypeName { get; }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public bool IsOptional { get; }
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public bool IsList { get; }
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public ArgCompletionHint Completions { get; }

    public ArgInfo(string name, string typeName, bool isOptional, bool isList, ArgCompletionHint completions)
    {
        Name = name;
        TypeName = typeName;
        IsOptional = isOptional;
        IsList = isList;
        Completions = completions;
    }

    /// <summary>
    /// Renders with F# structured printing ("%+A"), and a new formatter is built on each call.
    /// </summary>
    public override string ToString()
        => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ArgInfo, string>>(
            new PrintfFormat<FSharpFunc<ArgInfo, string>, Unit, string, string, ArgInfo>("%+A")).Invoke(this);

    public int CompareTo(ArgInfo? obj)
    {
        // A null argument sorts below every instance.
        if (obj is null) return 1;
        var this_ = this;
        var obj_ = obj;
        int i;
        IComparer cmp = LanguagePrimitives.GenericComparer;
        // Ordinal, case-sensitive and culture-independent; Name decides the order first, so "Arg"
        // sorts before "arg".
        i = string.CompareOrdinal(this_.Name, obj_.Name);
        if (i != 0) return i;
        i = string.CompareOrdinal(this_.TypeName, obj_.TypeName);
        if (i != 0) return i;
        // Booleans map to 0 and 1, so false sorts before true.
        i = (this_.IsOptional ? 1 : 0).CompareTo(obj_.IsOptional ? 1 : 0);
        if (i != 0) return i;
        i = (this_.IsList ? 1 : 0).CompareTo(obj_.IsList ? 1 : 0);
        if (i != 0) return i;
        // The typed overload falls back to F#'s generic comparer, while the structural overload
        // below passes on the caller's comparer.
        return this_.Completions.CompareTo(obj_.Completions, cmp);
    }
    /// <summary>
    /// An object of another type throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ArgInfo)obj);
    public int CompareTo(object? obj, IComparer? comp)
    {
        // An object of another type throws InvalidCastException here; only null yields 1.
        var obj_ = (ArgInfo?)obj;
        if (obj_ is null) return 1;
        var this_ = this;
        int i;
        i = string.CompareOrdinal(this_.Name, obj_.Name);
        if (i != 0) return i;
        i = string.CompareOrdinal(this_.TypeName, obj_.TypeName);
        if (i != 0) return i;
        i = (this_.IsOptional ? 1 : 0).CompareTo(obj_.IsOptional ? 1 : 0);
        if (i != 0) return i;
        i = (this_.IsList ? 1 : 0).CompareTo(obj_.IsList ? 1 : 0);
        if (i != 0) return i;
        return this_.Completions.CompareTo(obj_.Completions, comp);
    }
    public int GetHashCode(IEqualityComparer? comp)
    {
        // Overflow must wrap, not throw. Each step folds one field into the running value with
        // shifts and a fixed constant.
        unchecked
        {
            var hashed = this;
            var hash = 0;
            // Fields fold in the reverse of comparison order, with Name last. Swapping two steps
            // changes every hash.
            hash = (-1640531527 + (hashed.Completions.GetHashCode(comp) + ((hash << 6) + (hash >> 2))));
            hash = (-1640531527 + ((hashed.IsList ? 1 : 0) + ((hash << 6) + (hash >> 2))));
            hash = (-1640531527 + ((hashed.IsOptional ? 1 : 0) + ((hash << 6) + (hash >> 2))));
            // string.GetHashCode is ordinal, matching string.Equals below, but it varies between
            // processes, so these hashes must not be stored or shared.
            hash = (-1640531527 + ((hashed.TypeName == null ? 0 : hashed.TypeName.GetHashCode()) + ((hash << 6) + (hash >> 2))));
            hash = (-1640531527 + ((hashed.Name == null ? 0 : hashed.Name.GetHashCode()) + ((hash << 6) + (hash >> 2))));
            return hash;
        }
    }
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    public bool Equals(ArgInfo? obj, IEqualityComparer? comp)
    {
        var obj_ = obj;
        if (obj_ is null) return false;
        var this_ = this;
        return
        string.Equals(this_.Name, obj_.Name)
        &&
        string.Equals(this_.TypeName, obj_.TypeName)
        &&
        this_.IsOptional == obj_.IsOptional
        &&
        this_.IsList == obj_.IsList
        &&
        this_.Completions.Equals(obj_.Completions, comp);
    }
    /// <summary>
    /// Returns false for null and for objects of any other type rather than throwing.
    /// </summary>
    public bool Equals(object? obj, IEqualityComparer? comp)
    {
        static bool check(ArgInfo this_, object? obj_, IEqualityComparer? comp_) =>
            obj_ is ArgInfo other && this_.Equals(other, comp_);
        return check(this, obj, comp);
    }
    public bool Equals(ArgInfo? obj)
    {
        var obj_ = obj;
        if (obj_ is null) return false;
        var this_ = this;
        return
        string.Equals(this_.Name, obj_.Name)
        &&
        string.Equals(this_.TypeName, obj_.TypeName)
        &&
        this_.IsOptional == obj_.IsOptional
        &&
        this_.IsList == obj_.IsList
        &&
        this_.Completions.Equals(obj_.Completions);
    }
    public sealed override bool Equals(object obj)
    {
        static bool check(ArgInfo this_, object? obj_)
            => obj_ is ArgInfo other && this_.Equals(other);
        return check(this, obj);
    }
}

/// Metadata about environment variable mapping
[CompilationMapping(SourceConstructFlags.RecordType)]
[Serializable]
public sealed class EnvVarInfo : IEquatable<EnvVarInfo>, IStructuralEquatable, IComparable<EnvVarInfo>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Compared, hashed and tested for equality by VarName alone.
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

    public int CompareTo(EnvVarInfo? obj)
    {
        if (obj is null) return 1;
        var this_ = this;
        var obj_ = obj;
        // Ordinal comparison, so "PATH" sorts before "path" and culture never changes the order.
        return string.CompareOrdinal(this_.VarName, obj_.VarName);
    }
    public int CompareTo(object obj) => CompareTo((EnvVarInfo)obj);
    public int CompareTo(object? obj, IComparer? comp)
    {
        var obj_ = (EnvVarInfo?)obj;
        if (obj_ is null) return 1;
        var this_ = this;
        return string.CompareOrdinal(this_.VarName, obj_.VarName);
    }
    public int GetHashCode(IEqualityComparer? comp)
    {
        unchecked
        {
            var hashed = this;
            var hash = 0;
            // With VarName null the hash is -1640531527 + (0 + (0 + 0)) = -1640531527.
            hash = (-1640531527 + ((hashed.VarName == null ? 0 : hashed.VarName.GetHashCode()) + ((hash << 6) + (hash >> 2))));
            return hash;
        }
    }
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    public bool Equals(EnvVarInfo? obj, IEqualityComparer? comp)
    {
        var obj_ = obj;
        if (obj_ is null) return false;
        var this_ = this;
        return string.Equals(this_.VarName, obj_.VarName);
    }
    public bool Equals(object? obj, IEqualityComparer? comp)
    {
        static bool check(EnvVarInfo this_, object? obj_, IEqualityComparer? comp_) =>
            obj_ is EnvVarInfo other && this_.Equals(other, comp_);
        return check(this, obj, comp);
    }
    public bool Equals(EnvVarInfo? obj)
    {
        var obj_ = obj;
        if (obj_ is null) return false;
        var this_ = this;
        return string.Equals(this_.VarName, obj_.VarName);
    }
    public sealed override bool Equals(object obj)
    {
        static bool check(EnvVarInfo this_, object? obj_)
            => obj_ is EnvVarInfo other && this_.Equals(other);
        return check(this, obj);
    }
}

/// Metadata about a command flag (--name or -n)
[CompilationMapping(SourceConstructFlags.RecordType)]
[Serializable]
public sealed class FlagInfo : IEquatable<FlagInfo>, IStructuralEquatable, IComparable<FlagInfo>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Every property takes part in equality, ordering and hashing, including Description. Two
    /// flags that differ only in help text are therefore unequal.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string LongName { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpOption<string> ShortName { get; }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string TypeName { get; }
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public bool IsBool { get; }
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public string Description { get; }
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

    public int CompareTo(FlagInfo? obj)
    {
        if (obj is null) return 1;
        var this_ = this;
        var obj_ = obj;
        int i;
        IComparer cmp = LanguagePrimitives.GenericComparer;
        i = string.CompareOrdinal(this_.LongName, obj_.LongName);
        if (i != 0) return i;
        // F# option comparison puts an absent ShortName (None) before any present one.
        i = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(cmp, this_.ShortName, obj_.ShortName);
        if (i != 0) return i;
        i = string.CompareOrdinal(this_.TypeName, obj_.TypeName);
        if (i != 0) return i;
        i = (this_.IsBool ? 1 : 0).CompareTo(obj_.IsBool ? 1 : 0);
        if (i != 0) return i;
        i = string.CompareOrdinal(this_.Description, obj_.Description);
        if (i != 0) return i;
        // Compares EnvVar the same way, with None first; present values order by VarName.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(cmp, this_.EnvVar, obj_.EnvVar);
    }
    public int CompareTo(object obj) => CompareTo((FlagInfo)obj);
    public int CompareTo(object? obj, IComparer? comp)
    {
        var obj_ = (FlagInfo?)obj;
        if (obj_ is null) return 1;
        var this_ = this;
        int i;
        i = string.CompareOrdinal(this_.LongName, obj_.LongName);
        if (i != 0) return i;
        i = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this_.ShortName, obj_.ShortName);
        if (i != 0) return i;
        i = string.CompareOrdinal(this_.TypeName, obj_.TypeName);
        if (i != 0) return i;
        i = (this_.IsBool ? 1 : 0).CompareTo(obj_.IsBool ? 1 : 0);
        if (i != 0) return i;
        i = string.CompareOrdinal(this_.Description, obj_.Description);
        if (i != 0) return i;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this_.EnvVar, obj_.EnvVar);
    }
    public int GetHashCode(IEqualityComparer? comp)
    {
        // A null comparer falls back to F#'s generic equality comparer, so the calls below never
        // run on null.
        if (comp is null) comp = LanguagePrimitives.GenericEqualityComparer;
        unchecked
        {
            var hashed = this;
            var hash = 0;
            // Options hash through the comparer, so None hashes without being dereferenced.
            hash = (-1640531527 + (comp.GetHashCode(hashed.EnvVar) + ((hash << 6) + (hash >> 2))));
            hash = (-1640531527 + (comp.GetHashCode(hashed.Description) + ((hash << 6) + (hash >> 2))));
            hash = (-1640531527 + ((hashed.IsBool ? 1 : 0) + ((hash << 6) + (hash >> 2))));
            hash = (-1640531527 + (comp.GetHashCode(hashed.TypeName) + ((hash << 6) + (hash >> 2))));
            hash = (-1640531527 + (comp.GetHashCode(hashed.ShortName) + ((hash << 6) + (hash >> 2))));
            // LongName folds in last, mirroring its first place in CompareTo.
            hash = (-1640531527 + ((hashed.LongName == null ? 0 : hashed.LongName.GetHashCode()) + ((hash << 6) + (hash >> 2))));
            return hash;
        }
    }
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    public bool Equals(FlagInfo? obj, IEqualityComparer? comp)
    {
        var obj_ = obj;
        if (obj_ is null) return false;
        var this_ = this;
        return
        string.Equals(this_.LongName, obj_.LongName)
        &&
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this_.ShortName, obj_.ShortName)
        &&
        string.Equals(this_.TypeName, obj_.TypeName)
        &&
        this_.IsBool == obj_.IsBool
        &&
        string.Equals(this_.Description, obj_.Description)
        &&
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this_.EnvVar, obj_.EnvVar);
    }
    public bool Equals(object? obj, IEqualityComparer? comp)
    {
        static bool check(FlagInfo this_, object? obj_, IEqualityComparer? comp_) =>
            obj_ is FlagInfo other && this_.Equals(other, comp_);
        return check(this, obj, comp);
    }
    public bool Equals(FlagInfo? obj)
    {
        var obj_ = obj;
        if (obj_ is null) return false;
        var this_ = this;
        return
        string.Equals(this_.LongName, obj_.LongName)
        &&
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this_.ShortName, obj_.ShortName)
        &&
        string.Equals(this_.TypeName, obj_.TypeName)
        &&
        this_.IsBool == obj_.IsBool
        &&
        string.Equals(this_.Description, obj_.Description)
        &&
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this_.EnvVar, obj_.EnvVar);
    }
    public sealed override bool Equals(object obj)
    {
        // Returns false for null and for objects of another type.
        static bool check(FlagInfo this_, object? obj_)
            => obj_ is FlagInfo other && this_.Equals(other);
        return check(this, obj);
    }
}
