// Stand-in for Windows Management Instrumentation (System.Management), which Mono does not implement.
// Serves the instances of a WMI class, and the instances related to them, from the JSON file named
// by the environment variable D2P_WMI_FILE: {"Win32_DiskDrive": [{"Model": "...", "Win32_DiskPartition": [{"Win32_LogicalDisk": [{"DeviceID": "E:", ...}]}]}]}.
// Without that variable there are no instances.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace System.Management
{
    /// <summary>
    /// One WMI instance with its properties.
    /// </summary>
    public class ManagementBaseObject
    {
        protected readonly JObject Properties;

        internal ManagementBaseObject(JObject properties)
        {
            Properties = properties;
        }

        /// <summary>
        /// Gets the value of the property, or null.
        /// </summary>
        public object this[string propertyName] => (Properties.GetValue(propertyName, StringComparison.OrdinalIgnoreCase) as JValue)?.Value;

        internal ManagementObjectCollection GetInstances(string className)
        {
            var instances = Properties.GetValue(className, StringComparison.OrdinalIgnoreCase) as JArray;
            return new ManagementObjectCollection(instances?.OfType<JObject>().Select(o => new ManagementObject(o)) ?? Enumerable.Empty<ManagementObject>());
        }
    }

    /// <summary>
    /// A WMI instance whose related instances can be listed.
    /// </summary>
    public class ManagementObject : ManagementBaseObject
    {
        internal ManagementObject(JObject properties) : base(properties)
        {
        }

        /// <summary>
        /// Gets the related instances of the given class.
        /// </summary>
        public ManagementObjectCollection GetRelated(string relatedClass) => GetInstances(relatedClass);
    }

    /// <summary>
    /// A WMI class whose instances can be listed.
    /// </summary>
    public class ManagementClass : IDisposable
    {
        private readonly string _className;

        public ManagementClass(string className)
        {
            _className = className;
        }

        /// <summary>
        /// Gets the instances of the class from the file named by D2P_WMI_FILE.
        /// </summary>
        public ManagementObjectCollection GetInstances()
        {
            var file = Environment.GetEnvironmentVariable("D2P_WMI_FILE");
            var root = string.IsNullOrEmpty(file) ? new JObject() : JObject.Parse(File.ReadAllText(file));
            return new ManagementBaseObject(root).GetInstances(_className);
        }

        /// <inheritdoc />
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// A list of WMI instances.
    /// </summary>
    public class ManagementObjectCollection : List<ManagementObject>, IDisposable
    {
        internal ManagementObjectCollection(IEnumerable<ManagementObject> objects) : base(objects)
        {
        }

        /// <inheritdoc />
        public void Dispose()
        {
        }
    }
}
