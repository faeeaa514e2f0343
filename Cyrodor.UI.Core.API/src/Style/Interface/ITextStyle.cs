namespace Cyrodor.UI.Core.API.Style.Interface
{
    /// <summary>
    /// Style of an element showing text.
    /// </summary>
    public interface ITextStyle : IUIElementStyle, ITextCharacterProperty, ITextFormat
    {
    }
}
