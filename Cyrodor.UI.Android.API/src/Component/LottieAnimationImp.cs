/*
 * Wraps a native property for a Lottie animation and hands its native element to callers as a
 * requested type; disposing drops that reference.
 */
using Cyrodor.UI.Core.API.Component;
using System;

namespace Cyrodor.UI.Android.API.Component
{
	public class LottieAnimationImp : ILottieAnimationPropertyImp
	{
		public Core.API.Property.Interface.INativeProperty? Element
		{
			get;
			set;
		}

		/// <summary>
		/// Throws if Element is null; a null native element comes back as null, and a mismatched
		/// type throws on the cast.
		/// </summary>
		public T GetNativeInterface<T>() where T : class => (T)(object)Element!.NativeElement!;

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				Element = null;
			}
		}
	}
}
