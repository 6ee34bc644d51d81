namespace Jalnovex.Library
{
    using System;

    /// <summary>
    /// Marks code whose code-analysis warnings are suppressed on purpose. It carries no data.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public sealed class CxAnalysisSuppressionAttribute : Attribute
    {
    }
}
