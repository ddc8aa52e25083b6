using System;

namespace AutoNotifier
{
    /// <summary>
    /// Attribute to convert a command method to a command.
    /// </summary>
    public class AutoNotifierCommandAttribute : Attribute
    {
        /// <summary>
        /// Method name to check command executability.
        /// </summary>
        public readonly string CanExecuteMethodName;

        /// <summary>
        /// Constructor.
        /// </summary>
        public AutoNotifierCommandAttribute() { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="canExecuteMethodName">Method name to check command executability</param>
        public AutoNotifierCommandAttribute(string canExecuteMethodName)
        {
            // The parameterless constructor leaves this null, which is how a command without an
            // availability check is told apart from one with a check.
            CanExecuteMethodName = canExecuteMethodName;
        }
    }
}
