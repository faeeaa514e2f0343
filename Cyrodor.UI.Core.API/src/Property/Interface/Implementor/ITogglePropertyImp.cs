namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    /// <summary>
    /// Platform side of IToggleProperty for one native element.
    /// </summary>
    public interface ITogglePropertyImp : IToggleProperty, IPropertyImplementor
    {
    }
}
