/*
 * Custom view that draws a section heading: a title on the left and, when ShowViewMore is on, a
 * right-aligned label followed by an arrow icon. Paints, fonts and the arrow drawable are built
 * once in the static constructor, chosen by brand. OnMeasure builds StaticLayouts at the content
 * width when that width changes, or when the Title or ViewMore setters have raised their flags.
 * Draw places the prepared layouts through chained canvas translations. Draw depends on an earlier
 * measure, since it uses the layouts and heights that OnMeasure stores.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using SyviRen.Core.Component;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters.Component;
using Cyrodor.UI.Android.API;
using Cyrodor.UI.Android.API.Extension;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Android.API.Utils;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Android.Component;

public class SectionTitleAndroid : View, ISectionTitleProperty
{
    private static readonly Drawable ARROW_ICON;

    private static readonly float SPACING_MORE_ARROW;

    private static readonly TextPaint TITLE_PAINT;

    private static readonly TextPaint VIEW_MORE_PAINT;

    private bool invalidateMore;

    private bool invalidateTitle;

    private StaticLayout? layoutTitle;

    private StaticLayout? layoutViewMore;

    private bool showViewMore;

    private string title = "";

    private int titleHeigth;

    private string? viewMore;

    private int viewMoreHeigth;

    /// <summary>
    /// Stays -1 until the first measure, so that measure counts as a width change and builds the
    /// layouts.
    /// </summary>
    private int width = -1;

    public IUIElement? Element { get; set; }

    public bool ShowViewMore
    {
        get
        {
            return showViewMore;
        }
        set
        {
            // Only a redraw is needed here because the layouts already exist. Title and ViewMore
            // request layout instead, because their text height can change.
            if (showViewMore != value)
            {
                showViewMore = value;
                Invalidate();
            }
        }
    }

    public string Title
    {
        get
        {
            return title;
        }
        set
        {
            if (title != value)
            {
                title = value;
                invalidateTitle = true;
                RequestLayout();
            }
        }
    }

    public string? ViewMore
    {
        get
        {
            return viewMore;
        }
        set
        {
            if (viewMore != value)
            {
                viewMore = value;
                invalidateMore = true;
                RequestLayout();
            }
        }
    }

    public SectionTitleAndroid(Context context)
        : base(context)
    {
    }

    protected SectionTitleAndroid(IntPtr javaReference, JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }

    public override void Draw(Canvas canvas)
    {
        canvas.Save();
        // Places the text two thirds of the way down the free space. For example, Height 60,
        // titleHeigth 30 and PaddingTop 0 give (60 - 30 + 0) * 2 / 3 = 20, leaving 10 px below.
        float titleOffsetY = (base.Height - titleHeigth + base.PaddingTop) * 2f / 3f;
        canvas.Translate(base.PaddingLeft, titleOffsetY);
        layoutTitle!.Draw(canvas);
        if (ShowViewMore)
        {
            float viewMoreOffsetY = (base.Height - viewMoreHeigth + base.PaddingTop) * 2f / 3f;
            // Negative shift by the right padding plus the arrow width. PaddingRight cancels in
            // the translate below, leaving -arrowWidth - SPACING_MORE_ARROW.
            int viewMoreOffsetX = -base.PaddingRight - (ARROW_ICON.Bounds.Right - ARROW_ICON.Bounds.Left);
            // Translations add up, so this undoes the title offset (-titleOffsetY) before applying
            // the label's own vertical offset.
            canvas.Translate((base.PaddingRight + viewMoreOffsetX) - SPACING_MORE_ARROW, (0f - titleOffsetY) + viewMoreOffsetY);
            // The label layout spans the full content width and is right aligned. After the shift
            // left by arrow width plus spacing, its text ends that far before the content's right
            // edge, which leaves room for the arrow.
            layoutViewMore!.Draw(canvas);
            float arrowOffsetY = (base.Height - (ARROW_ICON.Bounds.Bottom - ARROW_ICON.Bounds.Top) + base.PaddingTop) * 2f / 3f;
            // Moving right by width + spacing from x = PaddingLeft - arrowWidth - spacing lands at
            // PaddingLeft + width - arrowWidth, so the arrow's right edge meets the content's
            // right edge. For example, width 300 and arrow 24 give x = PaddingLeft + 276.
            // Vertically, the label offset is undone and the arrow's own offset is applied.
            canvas.Translate(width + SPACING_MORE_ARROW, 0f - viewMoreOffsetY + arrowOffsetY);
            ARROW_ICON.Draw(canvas);
        }
        canvas.Restore();
    }

    protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
    {
        // Uses the spec sizes as given whatever the measure mode, so the parent decides both
        // dimensions.
        int measuredWidth = MeasureSpec.GetSize(widthMeasureSpec);
        int measuredHeight = MeasureSpec.GetSize(heightMeasureSpec);
        SetMeasuredDimension(measuredWidth, measuredHeight);
        int contentWidth = base.MeasuredWidth - base.PaddingLeft - base.PaddingRight;
        bool widthChanged = width != contentWidth;
        width = contentWidth;
        if (widthChanged || invalidateTitle)
        {
            invalidateTitle = false;
            // Built at the content width so the title wraps inside the padding; titleHeigth feeds
            // the vertical offset in Draw.
            layoutTitle = new StaticLayout(title, TITLE_PAINT, width, global::Android.Text.Layout.Alignment.AlignNormal, 1f, 0f, includepad: false);
            titleHeigth = layoutTitle!.Height;
        }
        // With no label text, the view-more layout is left as it is and invalidateMore stays set,
        // so the layout is built once a label arrives.
        if (!(widthChanged || invalidateMore) || viewMore == null)
        {
            return;
        }
        invalidateMore = false;
        // AlignOpposite right-aligns the label within the same content width as the title.
        layoutViewMore = new StaticLayout(viewMore, VIEW_MORE_PAINT, width, global::Android.Text.Layout.Alignment.AlignOpposite, 1f, 0f, includepad: false);
        viewMoreHeigth = layoutViewMore!.Height;
    }

    static SectionTitleAndroid()
    {
        // Converted to pixels once; Draw uses it both to shift the label left and to move the
        // arrow right.
        SPACING_MORE_ARROW = AndroidUtils.ConvertDpToPixels(5f);
        bool isSellezo = AppType.Brand == Communication.Galaxie.AppBrand.SELLEZO;
        Font titleFont = (isSellezo ? Fonts.BLACK : Fonts.ITALIC_BLACK).WithSize(FontDimensions.CATEGORY_FONT);
        ISwimlaneColors colors = SwimlaneColors.GetInstance();
        // Font sizes are multiplied by display density, which converts them to pixels for the
        // paint.
        TITLE_PAINT = new TextPaint
        {
            Color = colors.TitleText.ToNative(),
            AntiAlias = true,
            TextSize = titleFont.FontSize * Resources.System.DisplayMetrics!.Density,
            Density = Resources.System.DisplayMetrics!.Density
        };
        TITLE_PAINT.SetTypeface(titleFont.ToNative());
        Font viewMoreFont = (isSellezo ? Fonts.SEMIBOLD : Fonts.ITALIC_SEMIBOLD).WithSize(FontDimensions.VIEW_ALL_FONT);
        VIEW_MORE_PAINT = new TextPaint
        {
            Color = colors.ViewMoreText.ToNative(),
            AntiAlias = true,
            TextSize = viewMoreFont.FontSize * Resources.System.DisplayMetrics!.Density,
            Density = Resources.System.DisplayMetrics!.Density
        };
        VIEW_MORE_PAINT.SetTypeface(viewMoreFont.ToNative());
        // Resolved from the service locator, so an AndroidApplicationContext must be registered
        // before this class is first used.
        Resources? resources = ServiceLocator.GetService<AndroidApplicationContext>().Resources;
        // The brand picks one of two arrow drawables. On Lollipop and later, the overload that
        // takes a theme is called with a null theme.
        ARROW_ICON = ((AppType.Brand == Communication.Galaxie.AppBrand.Cyrodor) ? ((Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop) ? resources!.GetDrawable(Resource.Drawable.ic_arrow_section_sk, null) : resources!.GetDrawable(Resource.Drawable.ic_arrow_section_sk)) : ((Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop) ? resources!.GetDrawable(Resource.Drawable.ic_arrow_section, null) : resources!.GetDrawable(Resource.Drawable.ic_arrow_section)));
        // Bounds are set to the intrinsic size so that Draw can read the arrow's width and height
        // from Bounds.
        ARROW_ICON!.SetBounds(0, 0, ARROW_ICON.IntrinsicWidth, ARROW_ICON.IntrinsicHeight);
    }
}
