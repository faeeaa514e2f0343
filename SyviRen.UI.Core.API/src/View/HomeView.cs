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
    /// <summary>
    /// Lists the home sections in one vertical collection, with a retry option from RetryView.
    /// </summary>
    public class HomeView : RetryView, IHomeView
    {
        public ICollectionElement CollectionElement { get; private set; }

        protected override ILoadingBehaviourStyle LoaderStyle { get; } = HomeColors.GetInstance().LoadingStyle;


        /// <summary>
        /// Creates all the UI elements on the Home View.
        /// <para>A collection element is used to list all the different sections the Home is using.</para>
        /// </summary>
        protected override void CreateViewContent()
        {
            IHomeColors homeColors = HomeColors.GetInstance();
            View.BackgroundColor = homeColors.Background;

            // HasStableIds is set so each section keeps its identity across data updates.
            CollectionElement = new CollectionElement
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.MatchParent,
                CollectionType = CollectionType.ListVertical,
                PaddingBottom = 20,
                HasStableIds = true
            };

            View.AddChild(CollectionElement);
        }
    }
}
