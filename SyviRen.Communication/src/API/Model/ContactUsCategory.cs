namespace SyviRen.Communication.API.Model
{
	/// <summary>
	/// Contact Us category
	/// </summary>
	public class ContactUsCategory : DataModel
	{
		public string Key {get;set;}
		public string Text {get;set;}
		
	}
}
