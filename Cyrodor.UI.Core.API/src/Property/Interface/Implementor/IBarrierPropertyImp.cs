namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    /// <summary>
    /// Platform side of IBarrierProperty for one native element.
    /// </summary>
    public interface IBarrierPropertyImp : IBarrierProperty, IPropertyImplementor
    {
    }
}
