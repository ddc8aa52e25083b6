using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace AutoNotifier
{
    /// <summary>
    /// Interface to convert a class to auto-notifier.
    /// </summary>
    public interface IAutoNotifier : INotifyPropertyChanged
    {
        /// <summary>
        /// Indicates that the value of a property has changed.
        /// <para/>
        /// Called only for normal notifier-able properties expanded from the fields.
        /// </summary>
        /// <param name="name">Name of the property</param>
        void OnPropertyChanged([CallerMemberName] string name = null);
    }
}
