/*
 * A log event property holding an int, where the short value and the full value expose the same
 * boxed number.
 */
namespace SyviRen.Core.Logging
{
    public class LogEventIntItem : ILogEventItem
    {
        readonly int value;

        public string Name { get; }

        public object ShortValueObject => value;

        public object ValueObject => value;

        public LogEventIntItem(string propertyName, int propertyValue)
        {
            Name = propertyName;
            value = propertyValue;
        }
    }
}
