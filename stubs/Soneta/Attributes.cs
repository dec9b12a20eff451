// Stand-in of the host: the attributes that describe tables and fields to the host's UI.
using System;

namespace Soneta.Types
{
    public enum ControlEditKind { MemoText }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class CaptionAttribute : Attribute
    {
        public CaptionAttribute(string caption) { Caption = caption; }

        public string Caption { get; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class MaxLengthAttribute : Attribute
    {
        public MaxLengthAttribute(int length) { Length = length; }

        public int Length { get; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class RequiredAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ControlEditAttribute : Attribute
    {
        public ControlEditAttribute(ControlEditKind kind) { Kind = kind; }

        public ControlEditKind Kind { get; }
    }
}

namespace Soneta.Business
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class GridColsAttribute : Attribute
    {
        public GridColsAttribute(params string[] names) { Names = names; }

        public string[] Names { get; }
    }
}

namespace Soneta.Langs
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class TranslateIgnoreAttribute : Attribute { }
}

namespace Soneta.Tools
{
    public static class AssemblyAttributes
    {
        // The host lists its loaded add-ins; the stand-in, the assemblies loaded in this process.
        public static System.Reflection.Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
    }
}
