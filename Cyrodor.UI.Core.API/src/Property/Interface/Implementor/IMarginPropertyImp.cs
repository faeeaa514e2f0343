namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    /// <summary>
    /// Platform side of IMarginProperty for one native element.
    /// </summary>
    public interface IMarginPropertyImp : IMarginProperty, IPropertyImplementor
    {
    }
}
