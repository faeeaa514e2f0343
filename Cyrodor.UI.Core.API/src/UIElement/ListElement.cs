/*
 * Wraps a platform list view. Data, the adapter, scrolling and the first visible position go
 * through a list property implementor created for each instance. Separator, bounce and scroll bar
 * appearance go through the style implementor cast from the base class. The element keeps no list
 * state of its own, since each member forwards directly. Dispose releases the property implementor
 * before the base disposal runs.
 */
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.List;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;
using System;
using System.Collections.Immutable;

namespace Cyrodor.UI.Core.API.UIElement
{
    public class ListElement : UIElement, IListElement
    {
        public static ListElementStyle Style { get; } = new ListElementStyle();

        /// <summary>
        /// Created by the factory with this element as owner in every constructor, and set to null
        /// in Dispose.
        /// </summary>
        private IListPropertyImp listImp;

        public bool AddSeparator
        {
            get => this.ListStyleImp.AddSeparator;

            set => this.ListStyleImp.AddSeparator = value;
        }

        public bool BounceVertical
        {
            get => this.ListStyleImp.BounceVertical;

            set => this.ListStyleImp.BounceVertical = value;
        }

        public int FirstVisiblePosition
        {
            get => this.listImp.FirstVisiblePosition;
            set => this.listImp.FirstVisiblePosition = value;
        }

        public bool HideScrollBars
        {
            get => this.ListStyleImp.HideScrollBars;
            set => this.ListStyleImp.HideScrollBars = value;
        }

        public Action<ScrollState> OnScrollStateChanged
        {
            get => this.listImp.OnScrollStateChanged;
            set => this.listImp.OnScrollStateChanged = value;
        }

        public Color SeparatorColor
        {
            get => this.ListStyleImp.SeparatorColor;
            set => this.ListStyleImp.SeparatorColor = value;
        }

        public ListElement()
            : base(typeof(IListStyleImplementor), Style)
        {
            this.listImp = PropertyImplementorFactory.Instance.MakeProperty<IListPropertyImp>(this);
        }

        public ListElement(IUIElementStyleProxy style)
            : base(typeof(IListStyleImplementor), style)
        {
            this.listImp = PropertyImplementorFactory.Instance.MakeProperty<IListPropertyImp>(this);
        }

        /// <summary>
        /// Valid only when the base constructor received a style implementor type that implements
        /// IListStyleImplementor, as the public constructors pass.
        /// </summary>
        private IListStyleImplementor ListStyleImp => (IListStyleImplementor)this.StyleImplementor;

        public void Invalidate()
        {
            this.listImp.Invalidate();
        }

        /// <summary>
        /// The snap position and the smooth flag are passed unchanged; how position is interpreted
        /// is left to the implementor.
        /// </summary>
        public void ScrollTo(int position, ScrollSnapPosition scrollSnapPosition, bool smooth)
        {
            this.listImp.ScrollTo(position, scrollSnapPosition, smooth);
        }

        public void SetAdapter(IListAdapter adapter)
        {
            this.listImp.SetAdapter(adapter);
        }

        public void SetSeparatorInset(int leftInset, int rightInset)
        {
            this.ListStyleImp.SetSeparatorInset(leftInset, rightInset);
        }

        /// <summary>
        /// Takes an immutable list, so the implementor receives a snapshot that the caller cannot
        /// change afterwards.
        /// </summary>
        public void UpdateData(IImmutableList<ICellModel> value)
        {
            this.listImp.UpdateData(value);
        }

        /// <summary>
        /// Lets subclasses supply their own style implementor type, which must still implement
        /// IListStyleImplementor for the style properties to work.
        /// </summary>
        protected ListElement(Type styleImpType, IUIElementStyleProxy style)
            : base(styleImpType, style)
        {
            this.listImp = PropertyImplementorFactory.Instance.MakeProperty<IListPropertyImp>(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.listImp?.Dispose();
                this.listImp = null;
            }

            base.Dispose(disposing);
        }
    }
}
