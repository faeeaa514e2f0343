/*
 * Builds the header of the browse song list. The header is 23% of its parent's height and is
 * filled with the browse background colour. Inside it, an absolute container overlays an
 * end-aligned logo and a left-padded row that holds the list title. The container, logo and title
 * are exposed as properties so their content can be set after the header is built.
 */
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Values.ColorGetters;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.View;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.UI.Core.API.View
{
  public class BrowseSongView : SongListBaseView, IBrowseSongView
  {
    public IUIElementContainer GradientContainer { get; private set; }

    public IImageElement ListLogo { get; private set; }

    public ITextElement ListTitle { get; private set; }
    protected override void AddHeaderComponents()
    {
      // Only the KARAOKE_ON brand changes the title font.
      bool isKaraokeOn = this.AppType.Brand == Communication.API.AppBrand.KARAOKE_ON;

      ISongListColors songListColors = SongListColors.GetInstance();

      // The header takes 23% of its parent's height, so a 1000-pixel parent gives 230 pixels.
      this.HeaderContainer.HeightMode = SizeMode.CONSTRAINED_PERCENT_OF_PARENT;
      this.HeaderContainer.HeightPercent = 0.23f;

      ConstraintContainer gradientConstraintContainer = new ConstraintContainer
      {
        WidthMode = SizeMode.FILL_PARENT,
        HeightMode = SizeMode.FILL_PARENT,
        BackgroundColor = songListColors.BrowseBackground
      };
      this.HeaderContainer.AddChild(gradientConstraintContainer);

      // With absolute layout the logo and the text row share the same area, each placed by its own
      // gravity.
      this.GradientContainer = new UIElementAbsoluteContainer()
      {
        WidthMode = SizeMode.FILL_PARENT,
        HeightMode = SizeMode.FILL_PARENT,
        VerticalLayoutGravity = LayoutGravity.BEGINNING
      };
      gradientConstraintContainer.AddChild(this.GradientContainer);

      // The logo takes 40% of the width, is scaled to fit with its aspect ratio kept, and is
      // centred vertically at the end edge.
      this.ListLogo = new ImageElement
      {
        WidthPercent = 0.4f,
        HeightMode = SizeMode.FILL_PARENT,
        ContentMode = ContentMode.SCALE_ASPECT_FIT,
        VerticalLayoutGravity = LayoutGravity.MIDDLE,
        HorizontalLayoutGravity = LayoutGravity.END
      };
      this.GradientContainer.AddChild(this.ListLogo);

      UIElementStackContainer textContainer = new UIElementStackContainer()
      {
        WidthMode = SizeMode.FILL_PARENT,
        HeightMode = SizeMode.WRAP_CONTENT,
        Orientation = Orientation.HORIZONTAL,
        PaddingLeft = 20,
        VerticalLayoutGravity = LayoutGravity.MIDDLE,
        HorizontalLayoutGravity = LayoutGravity.BEGINNING
      };
      this.GradientContainer.AddChild(textContainer);

      // The title is indented 40 in total, from its own padding plus the row's padding. Its font
      // is plain black for KARAOKE_ON and italic black otherwise, at size 32 on tablets and 24
      // elsewhere.
      this.ListTitle = new TextElement
      {
        WidthPercent = 0.6f,
        HeightMode = SizeMode.WRAP_CONTENT,
        PaddingLeft = 20,
        VerticalLayoutGravity = LayoutGravity.MIDDLE,
        HorizontalLayoutGravity = LayoutGravity.BEGINNING,
        TextColor = songListColors.BrowseListTitleText,
        TextAlignment = Cyrodor.UI.Core.API.Style.Interface.TextAlignment.CENTER,
        Font = (DeviceUtils.IsTablet ?
          (isKaraokeOn ? Values.Fonts.BLACK : Values.Fonts.ITALIC_BLACK) :
          (isKaraokeOn ? Values.Fonts.BLACK : Values.Fonts.ITALIC_BLACK)).WithSize(DeviceUtils.IsTablet ? 32 : 24)
      };
      textContainer.AddChild(this.ListTitle);
    }
  }
}
