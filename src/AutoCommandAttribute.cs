using System;

namespace AutoNotifier
{
    /// <summary>
    /// Attribute to assign a descriptor for autoCommand.
    /// </summary>
    public class AutoCommandAttribute : Attribute
    {
        /// <summary>
        /// Method name to execute in invocation of command.
        /// </summary>
        public readonly string ExecuteMethodName;

        /// <summary>
        /// Field name of variable to lock when executing command.
        /// </summary>
        public readonly string ExecuteLockFieldName;

        /// <summary>
        /// Method name to check command executability.
        /// </summary>
        public readonly string CanExecuteMethodName;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="executeMethodName">Method name to execute in invocation of command</param>
        /// <param name="canExecuteMethodName">Method name to check command executability</param>
        /// <param name="executeLockFieldName">Field name of variable to lock when executing command</param>
        public AutoCommandAttribute(string executeMethodName = null, string canExecuteMethodName = null, string executeLockFieldName = null)
        {
            // Each name defaults to null, so a caller sets only the parts it needs. The fields are
            // readonly and set once here, so a descriptor cannot change after the attribute is
            // built.
            ExecuteMethodName = executeMethodName;
            // A null name here means no availability check is given for the command.
            CanExecuteMethodName = canExecuteMethodName;
            // A null name here means no field is given to lock while the command runs.
            ExecuteLockFieldName = executeLockFieldName;
        }
    }
}
