/*
 * Data model pairing an error type with its message text.
 */
namespace SyviRen.Communication.API.Model
{
	public class Error : DataModel
	{
		public ErrorType ErrorType { get; set; }
		public string Message { get; set; }

	}
}
