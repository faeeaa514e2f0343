/*
 * Section header with a title and an optional view-more label.
 */
namespace SyviRen.UI.Core.API.Component
{
	public interface ISectionTitleProperty
	{
        string Title { get; set; }
        string ViewMore { get; set; }

        bool ShowViewMore { get; set; }
	}
}
