/*
 * Image section data from a URL or a resource name plus an action; the Imp interface exposes the
 * native object through GetNativeInterface.
 */
using System;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;

namespace SyviRen.UI.Core.API.Component
{
	public interface ISectionImageProperty
	{
		string ImageUrl { get; set; }
        string ImageResource { get; set; }
        Action ImageAction { get; set; }
    }

    public interface ISectionImagePropertyImp : IPropertyImplementor
    {
        T GetNativeInterface<T>() where T : class;
    }
}
