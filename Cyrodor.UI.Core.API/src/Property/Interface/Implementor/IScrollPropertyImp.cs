namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    /// <summary>
    /// Platform side of IScrollProperty for one native element.
    /// </summary>
    public interface IScrollPropertyImp : IScrollProperty, IPropertyImplementor
    {
    }
}
