/*
 * A log event property holding a string, which keeps the full text and a copy cut to at most 100
 * characters.
 */
namespace SyviRen.Core.Logging
{
    public class LogEventStringItem : ILogEventItem
    {
        public string Name { get; }

        public object ShortValueObject { get; }

        public object ValueObject { get; }

        public LogEventStringItem(string propertyName, string propertyValue)
        {
            Name = propertyName;
            ValueObject = propertyValue;
            // A null value stays null, because null?.Length <= 100 is false and null?.Substring
            // gives null. A 150-character value keeps its first 100 characters.
            ShortValueObject = (propertyValue?.Length <= 100) ? propertyValue : propertyValue?.Substring(0, 100);
        }
    }
}
