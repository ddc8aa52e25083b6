using System;

namespace AutoNotifier
{
    /// <summary>
    /// Attribute to assign a callback when a property value is changed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class AutoNotifierChangedAttribute : Attribute
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="methodName">Name of callback method</param>
        public AutoNotifierChangedAttribute(string methodName) { }
    }
}
