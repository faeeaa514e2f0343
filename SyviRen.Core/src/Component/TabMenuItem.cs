/*
 * Builds one tab of a tab menu from a title and two icon resource names, then switches its look
 * between selected and unselected. CreateView must be called before Selected is set, since the
 * setter writes to the Icon and Title it creates. On tablets only the icon is placed in the item;
 * the title is still created but fully transparent and not added here. On phones the icon sits
 * above the title in a vertically centered stack.
 */
using Communication.Galaxie;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Style.Interface;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters;

namespace SyviRen.Core.Component
{
	public class TabMenuItem: UIElementAbsoluteContainer, ITabMenuItem
	{
		private bool selected;
		private string selectedIcon;
		private string unselectedIcon;

		public bool Selected
		{
			get
			{
				return selected;
			}
			set
			{
				// There is no change check, so every assignment reloads the icon from its resource
				// and resets the title color, even when the value is the same.
				selected = value;
				ITabMenuColors colors = TabMenuColors.GetInstance();
				Title.TextColor = selected ? colors.ItemTitleSelectedText : colors.ItemTitleUnselectedText;
				Icon.Image = Image.FromResource(selected ? selectedIcon : unselectedIcon);
			}
		}

		public ImageElement Icon
		{
			get;
			private set;
		}

		public ITextElement Title
		{
			get;
			private set;
		}

		public void CreateView(string title, string icon, string iconPressed)
		{
			bool isSellezo = AppType.Brand == AppBrand.SELLEZO;
			ITabMenuColors colors = TabMenuColors.GetInstance();
			// Both names are stored so the Selected setter can swap between them.
			unselectedIcon = icon;
			selectedIcon = iconPressed;
			if (Cyrodor.UI.Core.API.Utils.DeviceUtils.IsTablet)
			{
				// The tablet icon is a square 20 smaller than the tab height with 10 margin on
				// each side, so icon plus margins span exactly the tab height horizontally.
				Icon = new ImageElement()
				{
					Image = Image.FromResource(icon),
					Width = Dimensions.TAB_HEIGHT - 20,
					Height = Dimensions.TAB_HEIGHT - 20,
					MarginLeft = 10,
					MarginRight = 10,
					VerticalLayoutGravity = LayoutGravity.Center
				};
				Title = new TextElement()
				{
					Text = title,
					TextColor = colors.ItemTitleUnselectedText,
					Font = (isSellezo ? Fonts.NORMAL : Fonts.SEMIBOLD).WithSize(FontDimensions.TAB_MENU_ITEM_FONT),
					WidthMode = SizeMode.Wrap,
					Lines = 1,
					TextAlignment = Cyrodor.UI.Core.API.Style.Interface.TextAlignment.Left,
					Opacity = 0f
				};
				// Only the icon joins this container; Title stays reachable only through its
				// property.
				AddChild(Icon);
				return;
			}
			Icon = new ImageElement()
			{
				Image = Image.FromResource(icon),
				HorizontalLayoutGravity = LayoutGravity.Center
			};
			Title = new TextElement()
			{
				Text = title,
				TextColor = colors.ItemTitleUnselectedText,
				HorizontalLayoutGravity = LayoutGravity.Center,
				Font = (isSellezo ? Fonts.NORMAL : Fonts.SEMIBOLD).WithSize(FontDimensions.TAB_MENU_ITEM_FONT),
				WidthMode = SizeMode.MatchParent
			};
			// The stack wraps its height around icon and title and is centered vertically in the
			// item.
			UIElementStackContainer child = new UIElementStackContainer()
			{
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.Wrap,
				Orientation = Orientation.Vertical,
				VerticalLayoutGravity = LayoutGravity.Center
			};
			child.AddChild(Icon);
			child.AddChild(Title);
			AddChild(child);
		}
	}
}
