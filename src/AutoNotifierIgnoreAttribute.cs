using System;

namespace AutoNotifier
{
    /// <summary>
    /// Attribute to ignore a property while converting.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class AutoNotifierIgnoreAttribute : Attribute
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public AutoNotifierIgnoreAttribute() { }
    }
}
