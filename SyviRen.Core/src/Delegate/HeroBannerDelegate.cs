/*
 * Supplies the hero banner pager with one view per banner item of the current Section, all with a
 * single view type and a wrap-sized layout. GetView builds a black, wrap-sized HeroBannerItemView.
 * UpdateView binds that view to SectionItems[position].HeroBanner, loads its image from the banner
 * URL and routes clicks through OnBannerClicked to OnNavigate.
 */
using System;
using Communication.Galaxie.Model;
using SyviRen.Core.Values;
using SyviRen.Core.View.HomeCollectionViews;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Image = Cyrodor.UI.Core.API.UIElement.Image;

namespace SyviRen.Core.Delegate
{
    /// <summary>
    /// BaseCollectionDelegate that populates a View with the hero banner style
    /// </summary>
    public class HeroBannerDelegate : SectionBaseDelegate
    {
        public override int ItemViewTypeCount { get; } = 1;

        /// <summary>
        /// Calls back when the hero banner item clicked
        /// </summary>
        public Action<HeroBannerItem> OnNavigate
        {
            set;
            get;
        }

        public override CollectionItemLayoutParams GetItemLayoutParams(int itemViewType)
        {
            return new CollectionItemLayoutParams
            {
                HeightMode = SizeMode.Wrap,
                WidthMode = SizeMode.Wrap,
            };
        }

        public override int GetItemViewType(int position)
        {
            // Every position maps to view type 0, matching an ItemViewTypeCount of 1.
            return 0;
        }

        public override IUIElement GetView(int itemViewType)
        {
            var view = new HeroBannerItemView()
            {
                WidthMode = SizeMode.Wrap,
                HeightMode = SizeMode.Wrap,
                BackgroundColor = Colors.Black,
            };
            view.CreateView();

            return view;
        }

        public override void UpdateView(IUIElement view, int itemViewType, int position)
        {
            var heroBanner = Section.SectionItems[position].HeroBanner;

            var typedView = (HeroBannerItemView)view;

            // An empty or null URL sets the image to null, which replaces any image set by an
            // earlier UpdateView call on the same view.
            typedView.ImageElement.Image = !string.IsNullOrEmpty(heroBanner.UrlImage) ? Image.FromUrl(heroBanner.UrlImage) : null;

            typedView.SetClickAction(() => OnBannerClicked(heroBanner), true);
        }

        private void OnBannerClicked(HeroBannerItem heroBanner)
        {
            // When OnNavigate is unset, a banner click does nothing.
            OnNavigate?.Invoke(heroBanner);
        }
    }
}
