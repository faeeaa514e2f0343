namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    /// <summary>
    /// Platform side of IWebViewProperty for one native element.
    /// </summary>
    public interface IWebViewPropertyImp : IWebViewProperty, IPropertyImplementor
    {
    }
}
