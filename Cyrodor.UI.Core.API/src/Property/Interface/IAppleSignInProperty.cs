/*
 * Sets the corner radius of the sign-in button as a float.
 */
namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface IAppleSignInProperty
    {
        float ButtonCornerRadius { get; set; }
    }
}
