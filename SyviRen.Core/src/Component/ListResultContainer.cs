/*
 * A full-size list view layered with an empty-state message, both exposed so callers can fill the
 * list and toggle the message. The message starts invisible with a default no-data text. It sits,
 * vertically centered, inside a container that covers the top 80% of the height.
 */
using SyviRen.Core.Resources;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Style.Interface;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters.Component;

namespace SyviRen.Core.Component
{
    public sealed class ListResultContainer : UIElementAbsoluteContainer, IListResultContainer
    {
        public ListResultContainer()
        {
            IListColors colors = ListColors.GetInstance();

            BackgroundColor = colors.Background;

            // Fills the whole container and overlaps the message container; it is added as the
            // last child.
            ResultList = new ListElement
            {
                HeightMode = SizeMode.MatchParent,
                WidthMode = SizeMode.MatchParent,
            };

            UIElementAbsoluteContainer emptyMessageContainer = new UIElementAbsoluteContainer
            {
                HeightPercent = 0.8f,
                WidthMode = SizeMode.MatchParent,
                VerticalLayoutGravity = LayoutGravity.Start
            };

            // Invisible at construction. Callers must make it visible when the list has no data,
            // and may replace the default text.
            EmptyMessage = new TextElement
            {
                Text = Strings.NoDataLabelDefault,
                Font = Fonts.LIGHT.WithSize(FontDimensions.LARGE_FONT_SIZE),
                VerticalLayoutGravity = LayoutGravity.Center,
                WidthMode = SizeMode.MatchParent,
                LineBreak = LineBreak.WordWrap,
                TextColor = colors.EmptyMessageText,
                PaddingLeft = 12,
                PaddingRight = 12,
                TextAlignment = TextAlignment.Center,
                Visibility = Visibility.Invisible
            };

            emptyMessageContainer.AddChild(EmptyMessage);

            AddChild(emptyMessageContainer);
            AddChild(ResultList);
        }

        public ITextElement EmptyMessage { get; }

        public IListElement ResultList { get; }
    }
}
