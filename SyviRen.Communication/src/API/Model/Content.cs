/*
 * Data model carrying one string payload in Data.
 */
namespace SyviRen.Communication.API.Model
{
	public class Content : DataModel
	{
		public string Data { get; set;}
	}
}
