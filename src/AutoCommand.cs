using System;

namespace AutoNotifier
{
    /// <summary>The autoCommand that AutoCommandAttribute describes.</summary>
    public class AutoCommand : System.Windows.Input.ICommand
    {
        readonly Action execute;
        readonly Func<bool> canExecute;

        /// <summary>Raised each time the owner raises PropertyChanged.</summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>Constructor.</summary>
        /// <param name="owner">Owning auto-notifier</param>
        /// <param name="execute">Action to run</param>
        /// <param name="canExecute">Check, null meaning always executable</param>
        public AutoCommand(IAutoNotifier owner, Action execute, Func<bool> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
            owner.PropertyChanged += (sender, e) => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Asks the check.</summary>
        public bool CanExecute(object parameter) => canExecute == null || canExecute();

        /// <summary>Runs the action.</summary>
        public void Execute(object parameter) => execute();
    }
}
