/*
 * Pairs a value with an optional error message. ErrorMessage stays null unless the two-argument
 * constructor is used, and subclasses may change both.
 */
namespace BeldeFen
{
    public class Result<T>
    {
        public Result(T value)
        {
            Value = value;
        }

        public Result(T value, string errorMessage)
        {
            Value = value;
            ErrorMessage = errorMessage;
        }

        public string ErrorMessage { get; protected set; }

        public T Value { get; protected set; }
    }
}
