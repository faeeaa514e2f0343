namespace Cyrodor.UI.Core.API.Style.Interface.Implementor
{
    /// <summary>
    /// Platform side of ILoaderStyle for one element.
    /// </summary>
    public interface ILoaderStyleImplementor : IUIElementStyleImplementor, ILoaderStyle
    {
    }
}
