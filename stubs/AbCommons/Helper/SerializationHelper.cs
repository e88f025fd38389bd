// Stand-in for the maker's AbCommons library (not served by any registry): JSON files through Newtonsoft.Json.
using System.IO;
using Newtonsoft.Json;

namespace AbCommons.Helper
{
    /// <summary>
    /// Writes objects to and reads them from JSON files.
    /// </summary>
    public static class SerializationHelper
    {
        /// <summary>
        /// Writes the object as JSON to the file, replacing it.
        /// </summary>
        public static void JsonSerializeToFile(object value, string filePath)
        {
            File.WriteAllText(filePath, JsonConvert.SerializeObject(value, Formatting.Indented));
        }

        /// <summary>
        /// Reads an object of type T from the JSON file.
        /// </summary>
        public static T JsonDeserializeFromFile<T>(string filePath)
        {
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(filePath));
        }
    }
}
