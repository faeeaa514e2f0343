using Cyrodor.UI.Core.API.Property.Interface.Implementor;

namespace SyviRen.Core.Component
{
	/// <summary>
	/// Section song property imp.
	/// </summary>
	public interface ISectionSongPropertyImp : IPropertyImplementor
    {

		/// <summary>
		/// Gets the native interface.
		/// </summary>
		/// <returns>The native interface.</returns>
		T GetNativeInterface<T> () where T: class;
	}
}
