/*
 * Data model holding a single developer payload string.
 */
namespace SyviRen.Communication.API.Model
{
	public class AndroidDeveloperPayload : DataModel
	{
		public string DeveloperPayload { get; set; }
	}
}
