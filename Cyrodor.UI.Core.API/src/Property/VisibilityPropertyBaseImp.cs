using Cyrodor.UI.Core.API.Property.Interface;
using System;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;

namespace Cyrodor.UI.Core.API.Property {
	/// <summary>
	/// Base implementation to handle the visiblity method.
	/// Visibility behavior is similar to Android:
	/// When visibility is set to [Visibility.Visible], the object is made visible, filling any space entitled by the parent in the flexbox container.
	/// When visibility is set to Visibility.Invisible], the object is invisible, but space is occupied where it's allowed.
	/// When visibility is set to [Visibility.Collapsed], the object is collapsed. This has the specific behavior that the space is not occupied by the view.
	/// </summary>
	public abstract class VisibilityPropertyBaseImp : IVisibilityPropertyImp {
		#region private fields

		private Visibility visibility;

		#endregion

		#region public properties

		/// <summary>
		/// Native element of object
		/// </summary>
		public INativeProperty Element { get; set; }

		/// <summary>
		/// Visibility of the object
		/// </summary>
		public Visibility Visibility {
			get => visibility;
			set {
				visibility = value;
				// The hook runs on every set, even when the value is unchanged, and the field is
				// already updated when it runs.
				OnVisibilityChange(value);
			}
		}

		/// <summary>
		/// Sets the opacity of the object.
		/// This can range incrementally from 0 to 1; 0 representing a completely transparent view (effectively invisible) and 1 representing a completely opaque object (effectively visible).
		/// </summary>
		public abstract float Opacity { get; set; }

		/// <summary>
		/// Default implementation to dispose this object.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		#region protected methods

		/// <summary>
		/// Default implementation to dispose the object
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (disposing) {
				// Only the element reference is dropped; the visibility value stays as it was.
				Element = null;
			}
		}

		/// <summary>
		/// Visibility changed at runtime invoke this code.
		/// </summary>
		/// <param name="value">Visibility state</param>
		protected abstract void OnVisibilityChange(Visibility value);

		#endregion
	}
}
