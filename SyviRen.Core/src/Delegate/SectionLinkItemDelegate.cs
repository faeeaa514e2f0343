/*
 * Shows a section's link items as a row of images with a single view type. Each cell is an
 * icon-sized image padded by half the item spacing on each side. UpdateView binds the item at a
 * position to a reused element and routes its click to OnItemClicked.
 */
using System;
using Communication.Galaxie.Model;
using SyviRen.Core.Component;
using SyviRen.Core.Values;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Delegate
{
    public class SectionLinkItemDelegate : SectionBaseDelegate
    {
        public Action<LinkItem> OnItemClicked { get; set; }

        public override int ItemViewTypeCount { get; } = 1;

        public override CollectionItemLayoutParams GetItemLayoutParams(int itemViewType)
        {
            // The width is the icon plus one spacing, which matches the two half paddings set in
            // GetView. For example, icon 80 and spacing 16 give a 96 by 80 cell with 8 on each
            // side.
            return new CollectionItemLayoutParams
            {
                Width = Dimensions.GetHomeIconSize() + Dimensions.GetHomePaddingItems(),
                Height = Dimensions.GetHomeIconSize()
            };
        }

        public override int GetItemViewType(int position)
        {
            return 0;
        }

        public override IUIElement GetView(int itemViewType)
        {
            var element = new SectionImageElement
            {
                BackgroundColor = Color.TRANSPARENT,
                PaddingLeft = Dimensions.GetHomePaddingItems() / 2,
                PaddingRight = Dimensions.GetHomePaddingItems() / 2
            };

            return element;
        }

        public override void UpdateView(IUIElement view, int itemViewType, int position)
        {
            var element = (SectionImageElement)view;
            var itemData = Section.SectionItems[position].LinkItem;

            // Items without link data clear the image and action the reused view last had.
            if (itemData != null)
            {
                element.ImageUrl = itemData.UrlImage;
                element.ImageAction = () => OnClick(itemData);
            }
            else
            {
                element.ImageUrl = null;
                element.ImageAction = null;
            }
        }

        private void OnClick(LinkItem item)
        {
            // With no handler set, a click does nothing.
            OnItemClicked?.Invoke(item);
        }
    }
}
