namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    /// <summary>
    /// Platform side of ISeekBarProperty for one native element.
    /// </summary>
    public interface ISeekBarPropertyImp : ISeekBarProperty, IPropertyImplementor
    {
    }
}
