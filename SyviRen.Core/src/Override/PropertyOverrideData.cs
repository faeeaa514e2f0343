/*
 * Holds one property's override state: its name, its value as text, whether it is a string, and
 * whether the override is active.
 */
namespace SyviRen.Core.Override
{
    public class PropertyOverrideData
    {
        public PropertyOverrideData() { }
        public PropertyOverrideData(PropertyOverrideData data)
        {
            ChangeDataFrom(data);
        }

        public bool Enabled { get; set; }
        public bool IsString { get; set; }
        public string PropertyName { get; set; }
        public string PropertyValue { get; set; }

        /// <summary>
        /// Copies all four fields; the copy constructor uses it to clone entries.
        /// </summary>
        public void ChangeDataFrom(PropertyOverrideData dataToCopy)
        {
            PropertyName = dataToCopy.PropertyName;
            PropertyValue = dataToCopy.PropertyValue;
            IsString = dataToCopy.IsString;
            Enabled = dataToCopy.Enabled;
        }
    }
}
