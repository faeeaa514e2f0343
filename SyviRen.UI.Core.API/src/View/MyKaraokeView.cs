/*
 * Hosts a vertical collection element that fills the page on the my-karaoke background, inside a
 * retry view whose loader uses the same color set.
 */
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.UI.Core.API.View
{
    public class MyKaraokeView : RetryView, IMyKaraokeView
    {
        public ICollectionElement CollectionElement { get; private set; }

        /// <summary>
        /// Evaluated once per instance, when the view is constructed.
        /// </summary>
        protected override ILoadingBehaviourStyle LoaderStyle { get; } = MyKaraokeColors.GetInstance().LoadingStyle;

        /// <summary>
        /// Creates the <see cref="CollectionElement"/> that will hold the different lists.
        /// </summary>
        protected override void CreateViewContent()
        {
            IMyKaraokeColors myKaraokeColors = MyKaraokeColors.GetInstance();
            View.BackgroundColor = myKaraokeColors.Background;

            // Stable ids are enabled, and 20 units of bottom padding keep the last item away from
            // the bottom edge.
            CollectionElement = new CollectionElement
            {
                WidthMode = SizeMode.MATCH_PARENT,
                HeightMode = SizeMode.MATCH_PARENT,
                CollectionType = CollectionType.VERTICAL,
                PaddingBottom = 20,
                HasStableIds = true
            };

            View.AddChild(CollectionElement);
        }
    }
}
