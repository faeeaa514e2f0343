/*
 * How an element's size is set: wrap, fixed, match parent, percent, none.
 */
namespace Cyrodor.UI.Core.API.Property.Interface
{
    public enum SizeMode
	{
		None,
		Wrap,
		Fix,
		MatchParent,
		Percent
	}
}
