using System;

namespace Renvenor.Entrapass.Framework.Attribute
{
    /// <summary>
    /// Marks a property whose value is supplied from outside rather than created by its owner.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class DependencyAttribute : System.Attribute
    {
    }
}
