/*
 * Captures an object's public properties as named, text-valued override entries that all start
 * disabled, and can clone such a snapshot so that edits to the copy leave the original untouched.
 */
using System.Collections.Generic;
using System.Reflection;

namespace SyviRen.Core.Override
{
    public class DataOverride
    {
        public string GroupName { get; set; }
        public Dictionary<string, PropertyOverrideData> Properties { get; } = new Dictionary<string, PropertyOverrideData>();

        public static DataOverride From(object target, string name)
        {
            DataOverride data = new DataOverride { GroupName = name };
            // GetProperties with no flags returns public instance properties. Each one becomes an
            // entry keyed by its name, with a null value when the property holds null.
            PropertyInfo[] properties = target.GetType().GetProperties();
            foreach (var property in properties)
            {
                data.Properties.Add(property.Name, new PropertyOverrideData
                {
                    Enabled = false,
                    PropertyName = property.Name,
                    IsString = property.PropertyType == typeof(string),
                    PropertyValue = property.GetValue(target, null)?.ToString()
                });
            }
            return data;
        }

        public DataOverride CreateDeepCopy()
        {
            DataOverride result = new DataOverride { GroupName = GroupName };
            foreach (KeyValuePair<string, PropertyOverrideData> pair in Properties)
            {
                result.Properties.Add(pair.Key, new PropertyOverrideData(pair.Value));
            }
            return result;
        }
    }
}
