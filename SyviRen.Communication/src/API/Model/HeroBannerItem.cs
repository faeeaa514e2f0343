/*
 * Hero banner data: label, section item id, image URL and link URL, all filled by
 * HeroBannerParser.
 */
namespace SyviRen.Communication.API.Model
{
	public class HeroBannerItem : DataModel
	{
		public string Label { get; set; }

		public string SectionItemID { get; set; }

		public string UrlImage { get; set; }

		public string UrlLink { get; set; }
	}
}
