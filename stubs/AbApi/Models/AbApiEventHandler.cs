// Stand-in for the maker's AbApi library (not served by any registry): the base of the handlers the AbApi host calls.
using AbCommons.Logging;

namespace AbApi.Models
{
    /// <summary>
    /// Handles one event of the AbApi host: prepares, validates and then executes it.
    /// </summary>
    public abstract class AbApiEventHandler
    {
        /// <summary>
        /// Gets or sets the event data set by the host.
        /// </summary>
        public AbApiEventData Data { get; set; }

        /// <summary>
        /// Gets or sets the logger set by the host.
        /// </summary>
        public ILogger Logger { get; set; }

        /// <summary>
        /// Reads the event data.
        /// </summary>
        public abstract void Prepare();

        /// <summary>
        /// Tells whether the prepared event can be executed.
        /// </summary>
        public abstract bool Validate();

        /// <summary>
        /// Does the handler's work.
        /// </summary>
        public abstract void ExecuteInternal();

        /// <summary>
        /// Runs Prepare, then ExecuteInternal when Validate passes.
        /// </summary>
        public void Execute()
        {
            Prepare();
            if (Validate())
            {
                ExecuteInternal();
            }
        }
    }
}
