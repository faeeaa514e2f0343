/*
 * Lays out a full-size result list over a hidden empty-state message, on the list background
 * colour. Both are exposed through the interface, so callers fill the list and reveal the message
 * when there are no results. Nothing here toggles the message itself.
 */
using SyviRen.UI.Core.API.Queue;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters.Component;
using Cyrodor.UI.Core.API.List.Controller;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.UIElement.UICellGrids.Container;
using Cyrodor.UI.Core.API.Utils;
using System.Drawing;

namespace SyviRen.UI.Core.API.Component
{
    public sealed class ListResultContainer : UIElementAbsoluteContainer, IListResultContainer
    {
        public ListResultContainer()
        {
            var colors = ListColors.GetInstance();
            BackgroundColor = colors.Background;

            ResultList = new ListElement
            {
                HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MATCH_PARENT,
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MATCH_PARENT,
            };

            // Holds the empty message in the top 80 percent of the height, so the vertically
            // centered text sits within that band rather than across the full height.
            var helpTextContainer = new UIElementAbsoluteContainer()
            {
                HeightPercent = 0.8f,
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MATCH_PARENT,
                VerticalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.TOP
            };

            // The message starts GONE and shows the default no-data text. Callers make it visible
            // and may replace the text. Padding of 12 on each side keeps wrapped lines off the
            // edges.
            EmptyMessage = new TextElement
            {
                Text = Resources.Strings.NoDataLabelDefault,
                Font = Fonts.LIGHT.WithSize(FontDimensions.LARGE_FONT_SIZE),
                VerticalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.CENTER,
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MATCH_PARENT,
                LineBreak = Cyrodor.UI.Core.API.Style.Interface.LineBreak.WORD_WRAP,
                TextColor = colors.EmptyMessageText,
                PaddingLeft = 12,
                PaddingRight = 12,
                TextAlignment = Cyrodor.UI.Core.API.Style.Interface.TextAlignment.CENTER,
                Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.GONE,
            };

            helpTextContainer.AddChild(EmptyMessage);
            // The help container is added before the list, so the list is the later child of this
            // absolute container.
            AddChild(helpTextContainer);
            AddChild(ResultList);
        }

        public ITextElement EmptyMessage { get; }

        public IListElement ResultList { get; }
    }
}
