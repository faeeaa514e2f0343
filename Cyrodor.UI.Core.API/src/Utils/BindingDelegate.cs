/*
 * Callback that receives the previous and the new value; it is contravariant in T.
 */
namespace Cyrodor.UI.Core.API.Utils
{
    public delegate void BindingDelegate<in T>(T old, T value);
}
