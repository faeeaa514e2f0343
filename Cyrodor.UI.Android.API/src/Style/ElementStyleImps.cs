/*
 * Style implementors that turn platform-neutral style values into settings on specific native
 * Android views: image buttons, lists, scroll views, progress loaders, switches and the custom
 * seek bar. Each class reaches its view by casting the element's native object, so a view of
 * another type throws on first use. Most colour setters store the value in a field for the getter
 * and apply it at once, while some boolean properties are read back from the view instead of a
 * field.
 */
using Cyrodor.UI.Android.API.Component;
using Cyrodor.UI.Android.API.Extension;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;
using Cyrodor.UI.Core.API.UIElement;
using global::Android.Content.Res;
using global::Android.Graphics.Drawables;
using global::Android.Views;
using global::Android.Widget;
using Color = Cyrodor.UI.Core.API.Graphic.Color;
using View = global::Android.Views.View;

namespace Cyrodor.UI.Android.API.Style
{
    /// <summary>
    /// Style of an image button: the element style, with a background colour per state.
    /// </summary>
    public class ImageButtonStyleImp : UIElementStyleImp, IImageButtonStyleImplementor
    {
        public void SetBackgroundColorForState(Color backgroundColor, ControlElementState state)
        {
            // Reuses an ElementDrawable already set as background so colours for earlier states
            // are kept; any other background is replaced by a fresh one.
            var view = (View) Element.NativeElement;
            if (!(view.Background is ElementDrawable drawable))
            {
                drawable = new ElementDrawable();
                view.Background = drawable;
            }
            drawable.SetBackgroundColorForState(backgroundColor, state);
        }
    }

    /// <summary>
    /// Style of a list: separators between rows and scroll bars.
    /// </summary>
    public class ListStyleImplementor : UIElementStyleImp, IListStyleImplementor
    {
        private Color separatorColor;
        private bool addSeparator;

        private ListView NativeList => (ListView) Element.NativeElement;

        public bool AddSeparator
        {
            get => addSeparator;
            set
            {
                addSeparator = value;
                // One pixel when on, zero to hide the dividers.
                NativeList.DividerHeight = value ? 1 : 0;
            }
        }

        public bool BounceVertical
        {
            // True for any mode other than None, not only Vertical.
            get => NativeList.OverScrollMode != ScrollAxis.None;
            set => NativeList.OverScrollMode = value ? ScrollAxis.Vertical : ScrollAxis.None;
        }

        public bool HideScrollBars
        {
            get => !NativeList.VerticalScrollBarEnabled;
            set => NativeList.VerticalScrollBarEnabled = !value;
        }

        public Color SeparatorColor
        {
            get => separatorColor;
            set
            {
                separatorColor = value;
                // A new ColorDrawable is created on each set.
                NativeList.Divider = new ColorDrawable(value.ToNative());
            }
        }

        public int SeparatorLeftInset { get; private set; }

        public int SeparatorRightInset { get; private set; }

        /// <summary>
        /// Only stores the two insets for the getters; the native list is not touched.
        /// </summary>
        public void SetSeparatorInset(int leftInset, int rightInset)
        {
            SeparatorLeftInset = leftInset;
            SeparatorRightInset = rightInset;
        }
    }

    /// <summary>
    /// Style of a scroll container: scroll bars and over-scroll.
    /// </summary>
    public class ScrollStyleImp : UIElementStyleImp, IScrollStyleImplementor
    {
        private View NativeScroll => (View) Element.NativeElement;

        public bool HideScrollBar
        {
            get => !NativeScroll.VerticalScrollBarEnabled;
            // One flag drives both axes, while the getter reads only the vertical one.
            set => NativeScroll.VerticalScrollBarEnabled = NativeScroll.HorizontalScrollBarEnabled = !value;
        }

        public bool OverscrollEnabled
        {
            get => NativeScroll.OverScrollMode != ScrollAxis.None;
            set => NativeScroll.OverScrollMode = value ? ScrollAxis.Vertical : ScrollAxis.None;
        }
    }

    /// <summary>
    /// Style of a loader: the colour of its spinner.
    /// </summary>
    public class LoaderStyleImp : UIElementStyleImp, ILoaderStyleImplementor
    {
        private Color color;

        /// <summary>
        /// Tints the indeterminate spinner with a single-colour list, so every state shows the same
        /// colour; needs the native view to be a ProgressBar.
        /// </summary>
        public Color Color
        {
            get => color;
            set
            {
                color = value;
                ((ProgressBar) Element.NativeElement).IndeterminateTintList = ColorStateList.ValueOf(value.ToNative());
            }
        }
    }

    /// <summary>
    /// Style of a toggle: colours of the thumb and of the track, on and off.
    /// </summary>
    public class ToggleStyleImp : UIElementStyleImp, IToggleStyleImplementor
    {
        private Color thumbColor;
        private Color trackColor;
        private Color trackOffColor;

        /// <summary>
        /// Casts to the AndroidX SwitchCompat, so a framework Switch view fails here.
        /// </summary>
        private AndroidX.AppCompat.Widget.SwitchCompat NativeSwitch => (AndroidX.AppCompat.Widget.SwitchCompat) Element.NativeElement;

        public Color ThumbColor
        {
            get => thumbColor;
            set
            {
                thumbColor = value;
                // A single-colour list, so the thumb looks the same checked or unchecked.
                NativeSwitch.ThumbTintList = ColorStateList.ValueOf(value.ToNative());
            }
        }

        public Color TrackColor
        {
            get => trackColor;
            set
            {
                trackColor = value;
                ApplyTrack();
            }
        }

        public Color TrackOffColor
        {
            get => trackOffColor;
            set
            {
                trackOffColor = value;
                ApplyTrack();
            }
        }

        public Color TrackOffBorderColor { get; set; }

        private void ApplyTrack()
        {
            // Rebuilds the track list from both stored colours on every change, so setting one
            // keeps the other; a null colour simply adds no entry.
            var colors = new ColorStateListWrapper();
            if (trackColor != null)
            {
                // The checked entry goes in first because an Android ColorStateList returns the
                // first entry whose states match.
                colors.SetColorForState(trackColor.ToNative(), new[] { global::Android.Resource.Attribute.StateChecked });
            }
            if (trackOffColor != null)
            {
                // The empty state set matches any state, so it covers the unchecked track.
                colors.SetColorForState(trackOffColor.ToNative(), new int[0]);
            }
            NativeSwitch.TrackTintList = colors.ColorStateList;
        }
    }

    /// <summary>
    /// Style of a seek bar: bar height, scrubber size and track colours.
    /// </summary>
    public class SeekBarStyleImp : UIElementStyleImp, ISeekBarStyleImplementor
    {
        private Color bufferingTrackColor;
        private Color maximumTrackColor;
        private Color minimumTrackColor;

        private CyrodorSeekBar NativeSeekBar => (CyrodorSeekBar) Element.NativeElement;

        /// <summary>
        /// Height and scrubber size live on the native seek bar itself, with no copy kept here.
        /// </summary>
        public int BarHeight
        {
            get => NativeSeekBar.BarHeight;
            set => NativeSeekBar.BarHeight = value;
        }

        public Color BufferingTrackColor
        {
            get => bufferingTrackColor;
            set
            {
                bufferingTrackColor = value;
                // Null is stored for the getter but leaves the seek bar's current colour in place;
                // the two track colours below behave the same way.
                if (value != null) NativeSeekBar.BufferTrackColor = value.ToNative();
            }
        }

        public Color MaximumTrackColor
        {
            get => maximumTrackColor;
            set
            {
                maximumTrackColor = value;
                if (value != null) NativeSeekBar.MaximumTrackColor = value.ToNative();
            }
        }

        public Color MinimumTrackColor
        {
            get => minimumTrackColor;
            set
            {
                minimumTrackColor = value;
                if (value != null) NativeSeekBar.MinimumTrackColor = value.ToNative();
            }
        }

        public int ScrubberSize
        {
            get => NativeSeekBar.ScrubberSize;
            set => NativeSeekBar.ScrubberSize = value;
        }
    }
}
