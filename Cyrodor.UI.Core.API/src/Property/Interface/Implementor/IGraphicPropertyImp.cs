namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    /// <summary>
    /// Platform side of IGraphicProperty for one native element.
    /// </summary>
    public interface IGraphicPropertyImp : IGraphicProperty, IPropertyImplementor
    {
    }
}
