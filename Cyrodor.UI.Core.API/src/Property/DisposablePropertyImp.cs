using Cyrodor.UI.Core.API.Property.Interface;
using System;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;

namespace Cyrodor.UI.Core.API.Property {
	/// <summary>
	/// Abstract base implementation to dispose and activate native elements that are relevant for a given object.
	/// </summary>
	/// <typeparam name="TNativeView">The native view which is relevant for this object.</typeparam>
	public abstract class DisposablePropertyImp<TNativeView> : IPropertyImplementor where TNativeView : class {
		#region private fields

		private INativeProperty element;

		#endregion

		#region public properties

		/// <summary>
		/// The implementations native element
		/// </summary>
		public INativeProperty Element {
			get => element;
			set {
				// OnElementSet also runs when the element is set to null, but not on Dispose,
				// which clears the field directly.
				element = value;
				OnElementSet();
			}
		}

		/// <summary>
		/// Default implementation to dispose this object.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		#region protected properties

		/// <summary>
		/// Get the native view
		/// </summary>
		protected TNativeView NativeView => GetNativeView();

		/// <summary>
		/// Default implementation to dispose the object
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (disposing) {
				element = null;
			}
		}

		/// <summary>
		/// Get native view
		/// </summary>
		/// <returns>Native View</returns>
		protected virtual TNativeView GetNativeView() {
			// Returns null when there is no element or when the native element is of another type.
			return Element?.NativeElement as TNativeView;
		}

		/// <summary>
		/// Executed if the native element is set.
		/// </summary>
		protected virtual void OnElementSet() { }

		#endregion
	}
}
