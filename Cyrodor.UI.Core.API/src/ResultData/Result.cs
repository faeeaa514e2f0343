/*
 * Pairs a value with an optional error message; both can be set only through the constructors or
 * by a derived class, because the setters are protected.
 */
namespace Cyrodor.UI.Core.API.ResultData
{
    public class Result<T>
    {
        public string ErrorMessage { get; protected set; }
        public T Value { get; protected set; }
        public Result(T value)
        {
            this.Value = value;
        }
        public Result(T value, string errorMessage)
        {
            this.Value = value;
            this.ErrorMessage = errorMessage;
        }
    }
}
