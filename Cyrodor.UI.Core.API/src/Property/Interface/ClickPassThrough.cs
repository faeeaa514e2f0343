/*
 * When clicks pass through: None, WhenEmpty or Always.
 */
namespace Cyrodor.UI.Core.API.Property.Interface
{
    public enum ClickPassThrough
    {
        None,
        WhenEmpty,
        Always
    }
}
