/*
 * Builds a view's root container on demand and lets subclasses fill it.
 */
using System;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.View
{
	public abstract class BaseView : IViewHolder, IDisposable
	{
		public IUIElement CreateView()
		{
			// A new container that fills its parent is created on each call. View is assigned
			// before CreateUIElements runs, so subclasses can add their elements to it there.
			this.View = new ConstraintContainer()
			{
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.MatchParent
			};

			this.CreateUIElements();
			return this.View;
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected ConstraintContainer View { get; private set; }

		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
				this.View = null;
		}

		protected abstract void CreateUIElements();
	}
}
