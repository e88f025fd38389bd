// Stand-in for the maker's AbApi library (not served by any registry): the data of an announced event.
using System.Collections.Generic;

namespace AbApi.Models
{
    /// <summary>
    /// What the AbApi host hands to a handler: the application and the event's values.
    /// </summary>
    public class AbApiEventData
    {
        /// <summary>
        /// Gets or sets the name of the application the event is for.
        /// </summary>
        public string AppName { get; set; }

        /// <summary>
        /// Gets or sets the event's values by name.
        /// </summary>
        public Dictionary<string, object> Data { get; set; } = new Dictionary<string, object>();
    }
}
