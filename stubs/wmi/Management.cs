// Stand-in for Windows' System.Management (WMI) when not on Windows: Mono's System.Management throws
// NotImplementedException. Only the types and members ManagementUtil uses. Win32_NetworkAdapterConfiguration
// instances are this machine's network interfaces; methods invoked on them change nothing; any other class
// (Win32_PnPEntity: this stand-in knows no plug-and-play devices) has no instances.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementScope
    {
    }

    public class SelectQuery
    {
        internal readonly string queryString;

        public SelectQuery(string queryString)
        {
            this.queryString = queryString;
        }
    }

    public class InvokeMethodOptions
    {
    }

    /// <summary>A WMI object: its properties by name.</summary>
    public class ManagementBaseObject : Component
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
            set { properties[propertyName] = value; }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        /// <summary>The in-parameters of a method: empty, filled in by the caller.</summary>
        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            return new ManagementBaseObject();
        }

        /// <summary>Changes nothing on this machine; no out-parameters.</summary>
        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
        {
            return null;
        }
    }

    public class ManagementClass : Component
    {
        private readonly string className;

        public ManagementClass(string path)
        {
            className = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            if (!string.Equals(className, "Win32_NetworkAdapterConfiguration", StringComparison.OrdinalIgnoreCase))
            {
                return new ManagementObjectCollection(Enumerable.Empty<ManagementObject>());
            }

            return new ManagementObjectCollection(NetworkInterface.GetAllNetworkInterfaces().Select(nic =>
            {
                var adapter = new ManagementObject();
                adapter["Caption"] = nic.Description;
                adapter["SettingID"] = nic.Id;
                return adapter;
            }));
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(IEnumerable<ManagementObject> objects)
        {
            this.objects = objects.ToList();
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectSearcher : Component
    {
        private readonly SelectQuery query;

        public ManagementObjectSearcher(ManagementScope scope, SelectQuery query)
        {
            this.query = query;
        }

        /// <summary>
        /// The instances of the class the query selects FROM. The WHERE clause is not evaluated: the one search
        /// the program makes (Win32_PnPEntity) is on a class without instances here.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            Match from = Regex.Match(query.queryString, @"\bFROM\s+(\w+)", RegexOptions.IgnoreCase);
            return new ManagementClass(from.Groups[1].Value).GetInstances();
        }
    }
}
