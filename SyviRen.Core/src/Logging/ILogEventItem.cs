/*
 * Declares one named event parameter with a full and a short value, both typed as object.
 */
namespace SyviRen.Core.Logging
{
    public interface ILogEventItem
    {
        string Name { get; }
        object ShortValueObject { get; }
        object ValueObject { get; }
    }
}
