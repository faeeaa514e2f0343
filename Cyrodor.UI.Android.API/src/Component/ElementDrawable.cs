/*
 * Builds a StateListDrawable that keeps one GradientDrawable for each ControlElementState and
 * applies shared styling to all of them: fill colour, stroke, corner radii and gradient. The
 * constructor fills the dictionary and registers the Normal drawable under the wildcard state set
 * and the Pressed drawable under the pressed attribute. Drawables for other states are stored and
 * styled but never added to the list. Each public setter stores its value and then walks the whole
 * dictionary. Only SetBackgroundColorForState targets a single state, so a later BackgroundColor
 * overwrites per-state colours. Sizes are given in dp and converted to pixels when applied.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Util;
using Cyrodor.UI.Android.API.Extension;
using Cyrodor.UI.Android.API.Utils;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Component;
using static Cyrodor.UI.Core.API.UIElement.ControlElementState;
using Color = Cyrodor.UI.Core.API.Graphic.Color;

namespace Cyrodor.UI.Android.API.Component
{
    public class ElementDrawable : StateListDrawable
    {
        //-- Attribute
        //Border
        private Color borderColor = Color.BLACK;
        private int borderWidth;

        //Background
        private float cornerRadius;
        private Corners cornersWithRadius = default(Corners);
        private Color backgroundColor = Color.TRANSPARENT;

        //Gradient
        private GradientInfo gradientInfo;

        /// <summary>
        /// Holds an entry for every defined ControlElementState, filled once by the constructor.
        /// </summary>
        private readonly Dictionary<ControlElementState, GradientDrawable> drawableDictionnary =
            new Dictionary<ControlElementState, GradientDrawable>();

        public ElementDrawable()
        {
            PopulateStateListDrawable();
        }

        //-- Background
        public Color BackgroundColor
        {
            get => backgroundColor;
            set
            {
                backgroundColor = value;
                // Applies to every state's drawable, replacing colours set earlier through
                // SetBackgroundColorForState.
                foreach (var keyAndDrawable in drawableDictionnary)
                {
                    var drawable = keyAndDrawable.Value;
                    drawable.SetColor((int) backgroundColor.ToNative());
                }
            }
        }

        //-- Border
        public Color BorderColor
        {
            get => borderColor;
            set
            {
                borderColor = value;
                foreach (var keyAndDrawable in drawableDictionnary)
                {
                    var drawable = keyAndDrawable.Value;
                    // BorderColor and BorderWidth both reapply the whole stroke from the stored
                    // pair, so they can be set in either order. The width is in dp and is rounded
                    // to whole pixels.
                    drawable.SetStroke((int) System.Math.Round(AndroidUtils.ConvertDpToPixels(borderWidth)), borderColor.ToNative());
                }
            }
        }

        public int BorderWidth
        {
            get => borderWidth;
            set
            {
                borderWidth = value;
                foreach (var keyAndDrawable in drawableDictionnary)
                {
                    var drawable = keyAndDrawable.Value;
                    drawable.SetStroke((int) System.Math.Round(AndroidUtils.ConvertDpToPixels(borderWidth)), borderColor.ToNative());
                }
            }
        }

        //-- Background
        public float CornerRadius
        {
            get => cornerRadius;
            set
            {
                // Radii are reapplied only when some corners are already chosen. Setting the
                // radius back to 0 then applies 0 to those corners, which removes the rounding.
                if (!(cornerRadius == value))
                {
                    cornerRadius = value;
                    if (CornersWithRadius != default(Corners)) ApplyCornerRadius();
                }
            }
        }

        public Corners CornersWithRadius
        {
            get => cornersWithRadius;
            set
            {
                if (!(cornersWithRadius == value))
                {
                    cornersWithRadius = value;
                    // Radii are reapplied only with a positive radius. Whichever of radius and
                    // corners is set last triggers the first application.
                    if (CornerRadius > 0)
                    {
                        ApplyCornerRadius();
                    }
                }
            }
        }

        //-- Gradient
        public GradientInfo GradientInfo
        {
            get => gradientInfo;
            set
            {
                gradientInfo = value;
                // A null GradientInfo is stored but changes no drawable, so a gradient applied
                // earlier stays.
                if (gradientInfo != null)
                {
                    foreach (var keyAndDrawable in drawableDictionnary)
                    {
                        var drawable = keyAndDrawable.Value;

                        //Set Orientation
                        switch (gradientInfo.Orientation)
                        {
                            // Any orientation not listed here leaves the drawable's current
                            // orientation unchanged.
                            case GradientOrientation.TopBottom:
                                drawable.SetOrientation(GradientDrawable.Orientation.TopBottom);
                                break;
                            case GradientOrientation.LeftRight:
                                drawable.SetOrientation(GradientDrawable.Orientation.LeftRight);
                                break;
                            case GradientOrientation.TopLeftBottomRight:
                                drawable.SetOrientation(GradientDrawable.Orientation.TlBr);
                                break;
                            case GradientOrientation.BottomLeftTopRight:
                                drawable.SetOrientation(GradientDrawable.Orientation.BlTr);
                                break;
                        }

                        //Set Colors
                        var colors = new int[gradientInfo.ColorList.Count];
                        // One int per colour, converted in list order; this order runs from the
                        // start of the gradient to its end.
                        for (var i = 0; i < gradientInfo.ColorList.Count; i++)
                        {
                            var color = gradientInfo.ColorList[i];
                            colors[i] = (int) color.ToNative();
                        }

                        drawable.SetColors(colors);
                    }
                }
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException only for a value that is not a defined enum member, since
        /// the constructor adds every member.
        /// </summary>
        public GradientDrawable GetDrawableForState(ControlElementState state)
        {
            return drawableDictionnary[state];
        }

        public void SetBackgroundColorForState(Color aBackgroundColor, ControlElementState state)
        {
            var drawable = GetDrawableForState(state);
            drawable.SetColor((int) aBackgroundColor.ToNative());
        }

        private void ApplyCornerRadius()
        {
            var radius = AndroidUtils.ConvertDpToPixels(CornerRadius);
            // GradientDrawable takes eight values, an x and a y radius for each corner in the
            // order top-left, top-right, bottom-right, bottom-left, so each flag fills two slots.
            // With only TopLeft and BottomRight set, the array is r, r, 0, 0, r, r, 0, 0.
            var radii = new[]
            {
                CornersWithRadius.HasFlag(Corners.TopLeft) ? radius : 0f,
                CornersWithRadius.HasFlag(Corners.TopLeft) ? radius : 0f,
                CornersWithRadius.HasFlag(Corners.TopRight) ? radius : 0f,
                CornersWithRadius.HasFlag(Corners.TopRight) ? radius : 0f,
                CornersWithRadius.HasFlag(Corners.BottomRight) ? radius : 0f,
                CornersWithRadius.HasFlag(Corners.BottomRight) ? radius : 0f,
                CornersWithRadius.HasFlag(Corners.BottomLeft) ? radius : 0f,
                CornersWithRadius.HasFlag(Corners.BottomLeft) ? radius : 0f
            };

            foreach (var keyAndDrawable in drawableDictionnary)
            {
                var drawable = keyAndDrawable.Value;
                drawable.SetCornerRadii(radii);
            }
        }

        // State AND Color
        private void PopulateStateListDrawable()
        {
            var controlElementState = System.Enum.GetValues(typeof(ControlElementState))
                .Cast<ControlElementState>().ToList();
            // StateListDrawable uses the first entry whose state set matches, and the wildcard set
            // matches everything. Pressed must therefore be added before Normal or it never shows;
            // reversing achieves that when Normal comes before Pressed in the enum.
            controlElementState.Reverse();

            foreach (var state in controlElementState)
            {
                var gradientDrawable = new GradientDrawable();
                drawableDictionnary.Add(state, gradientDrawable);

                switch (state)
                {
                    case Normal:
                        // The wildcard set matches any state, so this entry is the fallback when
                        // nothing added before it matches.
                        AddState(StateSet.WildCard.ToArray(), gradientDrawable);
                        break;
                    case Pressed:
                        AddState(new[] {global::Android.Resource.Attribute.StatePressed}, gradientDrawable);
                        break;
                }
            }
        }
    }
}
