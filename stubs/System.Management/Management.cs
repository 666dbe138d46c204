// Stand-in for WMI (System.Management) off Windows, not a rebuild of it: GetInstances() reads the
// instances of a class from "<class name>.txt" in the folder that WMI_DATA names, one
// Property=Value a line, blank lines between instances. A property not listed is null.
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementClass
    {
        private readonly string path;

        public ManagementClass(string path)
        {
            this.path = path;
        }

        public IEnumerable<ManagementObject> GetInstances()
        {
            string file = Path.Combine(Environment.GetEnvironmentVariable("WMI_DATA") ?? "", path + ".txt");
            ManagementObject mo = null;
            foreach (string line in File.ReadLines(file))
            {
                if (line.Trim().Length == 0)
                {
                    if (mo != null)
                        yield return mo;
                    mo = null;
                    continue;
                }
                mo ??= new ManagementObject();
                int split = line.IndexOf('=');
                mo.properties[line.Substring(0, split)] = line.Substring(split + 1);
            }
            if (mo != null)
                yield return mo;
        }
    }

    public class ManagementObject
    {
        internal readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public object this[string propertyName] =>
            properties.TryGetValue(propertyName, out object value) ? value : null;
    }
}
