using System;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;

namespace SyviRen.Core.Component
{
	/// <summary>
	/// Section image property.
	/// </summary>
	public interface ISectionImageProperty
	{
		/// <summary>
		/// Gets or sets the image action.
		/// </summary>
		/// <value>The image action.</value>
		Action ImageAction { get; set; }

		/// <summary>
		/// Gets or sets the image URL.
		/// </summary>
		/// <value>The image URL.</value>
		string ImageUrl { get; set; }

		/// <summary>
		/// Sets the image resource.
		/// </summary>
		string ImageResource { get; set; }
	}
}
