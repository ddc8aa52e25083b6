using AutoNotifier;

namespace Example
{
    /// <summary>
    /// Counter whose fields become notifying properties.
    /// </summary>
    public partial class Counter : IAutoNotifier
    {
        private int _count;

        [property: AutoNotifierChanged(nameof(LimitChanged))]
        private int _limit = 3;

        [property: AutoNotifierIgnore]
        private string _note;

        private readonly object _gate = new object();

        /// <summary>
        /// Limit that the last change callback saw.
        /// </summary>
        public int SeenLimit { get; private set; }

        private void LimitChanged()
        {
            SeenLimit = Limit;
        }
    }
}
