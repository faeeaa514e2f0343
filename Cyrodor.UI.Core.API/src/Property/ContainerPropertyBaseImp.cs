using System;
using System.Collections.Generic;
using System.Linq;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.Property {
	/// <summary>
	/// Property base implement for containers. In this class you have to implement methods that are specific to
	/// managing the child nodes.
	/// </summary>
	public abstract class ContainerPropertyBaseImp : IContainerPropertyImp {
		#region private properties

		private INativeProperty element;

		/// <summary>
		/// Child List of the container
		/// </summary>
		protected IList<IUIElement> Childs { get; } = new List<IUIElement>();

		#endregion

		#region public methods

		/// <summary>
		/// Property to check if contents should be clipped to the bounds of the container
		/// </summary>
		public abstract bool ClipsToBounds { get; set; }

		/// <summary>
		/// Add child to the container in the native view hierarchy
		/// </summary>
		/// <param name="element">child</param>
		protected abstract void AddToNativeContainer(INativeProperty element);

		/// <summary>
		/// Get count of all the childs within the container
		/// </summary>
		public virtual int ChildCount => Childs.Count;

		/// <summary>
		/// Native element needed for containment
		/// </summary>
		public INativeProperty Element {
			get => element;
			// Setting the native element always turns clipping on, overwriting any value set
			// earlier.
			set {
				element = value;
				ClipsToBounds = true;
			}
		}

		/// <summary>
		/// Get child of the container by index
		/// </summary>
		/// <param name="index">index of child</param>
		/// <returns>Child of the container or null</returns>
		public virtual IUIElement GetChild(int index) {
			// Only an index past the end returns null; a negative index reaches the list and
			// throws.
			return index >= Childs.Count ? null : Childs[index];
		}

		/// <summary>
		/// Remove all childs from this container
		/// </summary>
		public virtual void RemoveAllChild() {
			// The loop iterates over a copy because RemoveChild changes Childs.
			foreach (var item in Childs.ToArray()) {
				RemoveChild(item);
			}
			Childs.Clear();
		}

		/// <summary>
		/// Removes a child from the container
		/// </summary>
		/// <param name="child">The child to be removed</param>
		public virtual void RemoveChild(IUIElement child) {
			// The child is detached from both the list and its parent, even if it was not in this
			// container.
			Childs.Remove(child);
			((ISetLayout)child).SetParent(null);
			RemoveFromNativeContainer(child);
		}

		/// <summary>
		/// Removes a child at given index
		/// </summary>
		/// <param name="index">index of the child</param>
		public virtual void RemoveChildAt(int index) {
			var childAtIndex = Childs[index];
			RemoveChild(childAtIndex);
		}

		/// <summary>
		/// Append a child to the container
		/// </summary>
		/// <param name="child">child</param>
		public void AddChild(IUIElement child) {
			// Removing the child from its old parent first keeps it in only one container;
			// re-adding it to the same container moves it to the end.
			child.Parent?.RemoveChild(child);
			Childs.Add(child);
			// The native view is attached before the parent is set, so the parent link comes last.
			AddToNativeContainer(child);
			((ISetLayout)child).SetParent((IUIElementContainer)Element);
		}

		/// <summary>
		/// Check if a child already exists
		/// </summary>
		/// <param name="child">The child to be checked</param>
		/// <returns>TRUE if Child exists, otherwise FALSE</returns>
		public bool Contains(IUIElement child) {
			return Childs.Contains(child);
		}

		/// <summary>
		/// Default implementation to dispose this object.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Return the child index of the child
		/// </summary>
		/// <param name="child">Get the index of this child.</param>
		/// <returns>Index as integer or -1 if child does not exist</returns>
		public int GetChildIndex(IUIElement child) {
			return Childs.IndexOf(child);
		}

		#endregion

		#region protected methods

		/// <summary>
		/// Default implementation to dispose the object
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (disposing) {
				// The loop walks over a copy because RemoveChild changes Childs, and each child is
				// detached before it is disposed.
				foreach (var item in Childs.ToArray()) {
					RemoveChild(item);
					item.Dispose();
				}

				Childs.Clear();
				// OnDispose runs after the children are gone but while Element is still set.
				OnDispose();
				element = null;
			}
		}

		/// <summary>
		/// Callback for when dispose is being called.
		/// </summary>
		protected virtual void OnDispose() { }

		/// <summary>
		/// If a child is removed from the container we want to maybe remove it from the native view hierarchy
		/// </summary>
		/// <param name="child">Removed child</param>
		protected virtual void RemoveFromNativeContainer(IUIElement child) {
			((ISetLayout)child).LayoutImp?.RemoveFromParent();
		}

		#endregion
	}
}
