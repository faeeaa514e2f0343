namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    /// <summary>
    /// Platform side of IAppleSignInProperty for one native element.
    /// </summary>
    public interface IAppleSignInPropertyImp : IAppleSignInProperty, IPropertyImplementor
    {
    }
}
