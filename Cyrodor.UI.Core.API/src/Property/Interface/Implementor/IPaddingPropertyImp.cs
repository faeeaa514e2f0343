namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    /// <summary>
    /// Platform side of IPaddingProperty for one native element.
    /// </summary>
    public interface IPaddingPropertyImp : IPaddingProperty, IPropertyImplementor
    {
    }
}
