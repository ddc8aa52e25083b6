/*
 * Declares the fields and methods that the generator expands into notifying Count and Limit
 * properties and into IncrementCommand and ResetCommand, whose ResetCommand action runs inside a
 * lock on _gate.
 */
using AutoNotifier;

namespace Example
{
    /// <summary>Counter that shows each attribute.</summary>
    public partial class Counter : IAutoNotifier
    {
        int _count;

        [property: AutoNotifierChanged(nameof(LimitChanged))]
        int _limit = 1;

        [property: AutoNotifierIgnore]
        internal string _seen;

        readonly object _gate = new object();

        [AutoCommand(nameof(Reset), nameof(CanReset), nameof(_gate))]
        AutoCommand _resetCommand;

        void LimitChanged() => _seen += Limit;

        [AutoNotifierCommand(nameof(CanIncrement))]
        void Increment() => Count++;

        bool CanIncrement() => _count < _limit;

        void Reset()
        {
            // The generated command's lock on _gate makes this append True.
            _seen += System.Threading.Monitor.IsEntered(_gate);
            Count = 0;
        }

        bool CanReset() => _count > 0;
    }
}
