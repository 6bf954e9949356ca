using System;

namespace Calrevel.Loyalty.Support
{
    /// <summary>
    /// Marks a class as requiring initialization.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class RequiresInitializationAttribute : Attribute
    {
    }
}
