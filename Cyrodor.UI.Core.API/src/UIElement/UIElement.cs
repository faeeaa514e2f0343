/*
 * UIElement is the base visual element. It wraps a native object and delegates each group of
 * features to a separate implementor: click, visibility, accessibility, position, frame, style and
 * layout. Style and property implementors are created in the constructor, but the layout
 * implementor arrives later, when a container or the native view assigns it. Until then, size,
 * percent, mode, gravity and positioning values are cached in fields and then replayed onto the
 * layout. Clicks pass through a debounce flag shared by all elements. Dispose detaches the element
 * from its parent and then releases its implementors and native element.
 */
using System;
using System.Collections.Generic;
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.UIElement
{
    public class UIElement : IUIElement, IUIElementStyle, INativeProperty, ISetLayout
    {
        /// <summary>
        /// This single static style is shared by every element built without an explicit style, so
        /// changes to it affect all such elements created afterwards.
        /// </summary>
        public static IUIElementStyleProxy Style { get; } = new UIElementStyle();

        /// <summary>
        /// This flag is global to all elements. A click clears it, and a delayed UI-thread post
        /// sets it again, so for DebounceTimeMS after any click, debounced clicks on every element
        /// are ignored.
        /// </summary>
        public static bool ExecuteAction { get; set; } = true;
        public static int DebounceTimeMS = 250;

        private static void EnableAction()
        {
            ExecuteAction = true;
        }

        private IAccessibilityPropertyImp accessibilityImp;
        private IClickablePropertyImp clickableImp;
        private IFramePropertyImp frameImp;
        /// <summary>
        /// These size and gravity fields keep the values that were requested, because layoutImp may
        /// still be null; the LayoutImp setter replays them once a layout is attached.
        /// </summary>
        private int height;
        private SizeMode heightMode;
        private float heightPercent;
        private LayoutGravity horizontalLayoutGravity;
        private ILayoutProperty layoutImp;
        private Action onClickAction;
        private Action<IUIElement, EventArgs> onClickActionWithArgs;
        private IPositionPropertyImp positionImp;
        private bool useAbsolutePositioning;

        private bool useGlobalDebouncer;

        private LayoutGravity verticalLayoutGravity;
        private IVisibilityPropertyImp visibilityImp;
        private int width;
        private SizeMode widthMode;
        private float widthPercent;

        /// <summary>
        /// NativeElement is assigned before CreateImplementor, so the implementors are created from
        /// an element that already holds its native object.
        /// </summary>
        public UIElement()
        {
            NativeElement = ComponentImplementorFactory.Instance.MakeNativeObject(this);
            CreateImplementor(typeof(IUIElementStyleImplementor), Style);
        }

        public UIElement(IUIElementStyleProxy style)
        {
            NativeElement = ComponentImplementorFactory.Instance.MakeNativeObject(this);
            CreateImplementor(typeof(IUIElementStyleImplementor), style);
        }

        protected UIElement(Type elementType, IUIElementStyleProxy style, Dictionary<string, object> createInfo = null)
        {
            NativeElement = ComponentImplementorFactory.Instance.MakeNativeObject(this, createInfo);
            CreateImplementor(elementType, style);
        }

        /// <summary>
        /// This wraps an existing native object instead of creating one, and it always applies the
        /// default style implementor type and the shared Style.
        /// </summary>
        protected UIElement(IDisposable nativeElement)
        {
            NativeElement = nativeElement;
            CreateImplementor(typeof(IUIElementStyleImplementor), Style);
        }

        protected IUIElementStyleImplementor StyleImplementor { get; set; }

        public virtual bool Enabled
        {
            get => accessibilityImp.Enabled;

            set => accessibilityImp.Enabled = value;
        }

        public string AccessibilityLabel
        {
            get => accessibilityImp.AccessibilityLabel;

            set => accessibilityImp.AccessibilityLabel = value;
        }

        public Color BackgroundColor
        {
            get => StyleImplementor.BackgroundColor;

            set => StyleImplementor.BackgroundColor = value;
        }

        public Color BorderColor
        {
            get => StyleImplementor.BorderColor;

            set => StyleImplementor.BorderColor = value;
        }

        public int BorderWidth
        {
            get => StyleImplementor.BorderWidth;

            set => StyleImplementor.BorderWidth = value;
        }

        public float CornerRadius
        {
            get => StyleImplementor.CornerRadius;

            set => StyleImplementor.CornerRadius = value;
        }

        public Corners CornersWithRadius
        {
            get => StyleImplementor.CornersWithRadius;

            set => StyleImplementor.CornersWithRadius = value;
        }

        public bool EnableClick
        {
            get => clickableImp.EnableClick;

            set => clickableImp.EnableClick = value;
        }

        public Structure.Rectangle Frame
        {
            get => frameImp.Frame;

            set => frameImp.Frame = value;
        }

        public GradientInfo GradientInfo
        {
            get => StyleImplementor.GradientInfo;

            set => StyleImplementor.GradientInfo = value;
        }

        /// <summary>
        /// The getter reads the current frame rather than the stored height. After Height = 100, it
        /// can still return the old frame height until a layout pass updates the frame.
        /// </summary>
        public int Height
        {
            get => (int)frameImp.Frame.Height;

            set
            {
                // Setting a fixed height always switches the mode to Fix, even if the element was
                // in percent mode, while heightPercent is kept for a later switch back.
                height = value;
                heightMode = SizeMode.Fix;
                layoutImp?.ComputeHeight(height, heightPercent, heightMode);
            }
        }

        public SizeMode HeightMode
        {
            get => heightMode;

            set
            {
                heightMode = value;
                layoutImp?.ComputeHeight(height, heightPercent, heightMode);
            }
        }

        /// <summary>
        /// Setting a percent switches the mode to Percent; for example, 0.5 calls
        /// ComputeHeight(height, 0.5, Percent) with the last fixed height still passed along.
        /// </summary>
        public float HeightPercent
        {
            get => heightPercent;

            set
            {
                heightPercent = value;
                heightMode = SizeMode.Percent;
                layoutImp?.ComputeHeight(height, heightPercent, heightMode);
            }
        }

        public LayoutGravity HorizontalLayoutGravity
        {
            get => horizontalLayoutGravity;

            set
            {
                horizontalLayoutGravity = value;
                layoutImp?.ComputeHorizontalGravity(horizontalLayoutGravity);
            }
        }

        public bool IsAccessibilityElement
        {
            get => accessibilityImp.IsAccessibilityElement;

            set => accessibilityImp.IsAccessibilityElement = value;
        }

        /// <summary>
        /// Margin, like Padding below, can only be set; the individual side properties read the
        /// values back.
        /// </summary>
        public int Margin
        {
            set => StyleImplementor.Margin = value;
        }

        public int MarginBottom
        {
            get => StyleImplementor.MarginBottom;

            set => StyleImplementor.MarginBottom = value;
        }

        public int MarginLeft
        {
            get => StyleImplementor.MarginLeft;

            set => StyleImplementor.MarginLeft = value;
        }

        public int MarginRight
        {
            get => StyleImplementor.MarginRight;

            set => StyleImplementor.MarginRight = value;
        }

        public int MarginTop
        {
            get => StyleImplementor.MarginTop;

            set => StyleImplementor.MarginTop = value;
        }

        /// <summary>
        /// Without a visibility implementor, the getter reports 0 and the setter does nothing.
        /// </summary>
        public float Opacity
        {
            get => visibilityImp?.Opacity ?? 0f;

            set
            {
                if (visibilityImp != null)
                {
                    visibilityImp.Opacity = value;
                }
            }
        }

        public int Padding
        {
            set => StyleImplementor.Padding = value;
        }

        public int PaddingBottom
        {
            get => StyleImplementor.PaddingBottom;

            set => StyleImplementor.PaddingBottom = value;
        }

        public int PaddingLeft
        {
            get => StyleImplementor.PaddingLeft;

            set => StyleImplementor.PaddingLeft = value;
        }

        public int PaddingRight
        {
            get => StyleImplementor.PaddingRight;

            set => StyleImplementor.PaddingRight = value;
        }

        public int PaddingTop
        {
            get => StyleImplementor.PaddingTop;

            set => StyleImplementor.PaddingTop = value;
        }

        /// <summary>
        /// Parent is set only through the explicit ISetLayout.SetParent below, so only code holding
        /// the element as ISetLayout can change it.
        /// </summary>
        public IUIElementContainer Parent { get; private set; }

        /// <summary>
        /// The value is cached so that it is also copied onto a layout that is attached later.
        /// </summary>
        public bool UseAbsolutePositioning
        {
            get => useAbsolutePositioning;

            set
            {
                useAbsolutePositioning = value;
                if (layoutImp != null)
                {
                    layoutImp.UseAbsolutePositioning = value;
                }
            }
        }

        public LayoutGravity VerticalLayoutGravity
        {
            get => verticalLayoutGravity;

            set
            {
                verticalLayoutGravity = value;
                layoutImp?.ComputeVerticalGravity(verticalLayoutGravity);
            }
        }

        /// <summary>
        /// With no visibility implementor, the element reports Gone, and assignments are ignored.
        /// </summary>
        public Visibility Visibility
        {
            get => visibilityImp?.Visibility ?? Visibility.Gone;

            set
            {
                if (visibilityImp != null)
                {
                    visibilityImp.Visibility = value;
                }
            }
        }

        public int Width
        {
            get => (int)frameImp.Frame.Width;

            set
            {
                width = value;
                widthMode = SizeMode.Fix;
                layoutImp?.ComputeWidth(width, widthPercent, widthMode);
            }
        }

        public SizeMode WidthMode
        {
            get => widthMode;

            set
            {
                widthMode = value;
                layoutImp?.ComputeWidth(width, widthPercent, widthMode);
            }
        }

        public float WidthPercent
        {
            get => widthPercent;

            set
            {
                widthPercent = value;
                widthMode = SizeMode.Percent;
                layoutImp?.ComputeWidth(width, widthPercent, widthMode);
            }
        }

        public float X
        {
            get => positionImp.X;

            set => positionImp.X = value;
        }

        public float Y
        {
            get => positionImp.Y;

            set => positionImp.Y = value;
        }

        /// <summary>
        /// Handlers are added to and removed from the frame implementor's event directly, so
        /// subscribing before it exists would throw.
        /// </summary>
        public event EventHandler<OnFrameChangeEventArgs> OnFrameDimensionsChange
        {
            add => frameImp.OnFrameDimensionsChange += value;

            remove => frameImp.OnFrameDimensionsChange -= value;
        }

        public IDisposable NativeElement { get; private set; }

        /// <summary>
        /// Assigning through the ISetLayout interface runs the LayoutImp setter, which replays all
        /// cached layout settings onto the new absolute layout.
        /// </summary>
        public void AddedToNativeView()
        {
            ((ISetLayout)this).LayoutImp = LayoutImplementorFactory.Instance.MakeAbsoluteLayoutProperty(this);
        }

        /// <summary>
        /// Height is applied before width, and both are applied before gravity. Fix and Percent go
        /// through the setters that also set the mode, and any other mode only changes the mode.
        /// For example, WidthMode Percent with WidthPercent 0.3 calls ComputeWidth(width, 0.3,
        /// Percent).
        /// </summary>
        public void ApplyLayoutParams(ILayoutParams layoutParams)
        {
            switch (layoutParams.HeightMode)
            {
                case SizeMode.Fix:
                    Height = layoutParams.Height;
                    break;
                case SizeMode.Percent:
                    HeightPercent = layoutParams.HeightPercent;
                    break;
                default:
                    HeightMode = layoutParams.HeightMode;
                    break;
            }
            switch (layoutParams.WidthMode)
            {
                case SizeMode.Fix:
                    Width = layoutParams.Width;
                    break;
                case SizeMode.Percent:
                    WidthPercent = layoutParams.WidthPercent;
                    break;
                default:
                    WidthMode = layoutParams.WidthMode;
                    break;
            }

            HorizontalLayoutGravity = layoutParams.HorizontalLayoutGravity;
            VerticalLayoutGravity = layoutParams.VerticalLayoutGravity;
        }

        public void ApplyStyle(IUIElementStyleProxy style)
        {
            style.ApplyToImplementor(StyleImplementor);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Both overloads share useGlobalDebouncer and keep their own action field, so an action
        /// set earlier through the other overload is still invoked by OnClick.
        /// </summary>
        public void SetClickAction(Action clickAction, bool useDebouncer = true)
        {
            useGlobalDebouncer = useDebouncer;
            onClickAction = clickAction;
            clickableImp.SetClickAction(OnClickNoArgs);
        }

        public void SetClickAction(Action<IUIElement, EventArgs> clickAction, bool useDebouncer = true)
        {
            useGlobalDebouncer = useDebouncer;
            onClickActionWithArgs = clickAction;
            clickableImp.SetClickAction(OnClick);
        }

        public void SetMargin(int left, int top, int right, int bottom)
        {
            StyleImplementor.SetMargin(left, top, right, bottom);
        }

        public void SetPadding(int left, int top, int right, int bottom)
        {
            StyleImplementor.SetPadding(left, top, right, bottom);
        }

        /// <summary>
        /// Property implementors are created first, and the style implementor is resolved by type
        /// from the ServiceLocator. It is linked back to this element before the style proxy writes
        /// its values into it.
        /// </summary>
        private void CreateImplementor(Type elementType, IUIElementStyleProxy style)
        {
            clickableImp = PropertyImplementorFactory.Instance.MakeProperty<IClickablePropertyImp>(this);
            visibilityImp = PropertyImplementorFactory.Instance.MakeProperty<IVisibilityPropertyImp>(this);
            accessibilityImp = PropertyImplementorFactory.Instance.MakeProperty<IAccessibilityPropertyImp>(this);
            positionImp = PropertyImplementorFactory.Instance.MakeProperty<IPositionPropertyImp>(this);
            frameImp = PropertyImplementorFactory.Instance.MakeProperty<IFramePropertyImp>(this);
            StyleImplementor = ServiceLocator.GetService<IUIElementStyleImplementor>(elementType);
            StyleImplementor.Element = this;
            style.ApplyToImplementor(StyleImplementor);
        }

        /// <summary>
        /// The handler runs if the global flag is set or this element opted out of debouncing. In
        /// either case it clears the flag and schedules EnableAction, so a click that is not
        /// debounced still blocks other elements' debounced clicks. For example, a click on A at 0
        /// ms causes a click on B at 100 ms to be dropped, until the post at 250 ms.
        /// </summary>
        private void OnClick(object sender, EventArgs clickArgs)
        {
            if (ExecuteAction || !useGlobalDebouncer)
            {
                ExecuteAction = false;
                onClickAction?.Invoke();
                onClickActionWithArgs?.Invoke(this, clickArgs);
                ServiceLocator.GetService<IUIThreadQueue>().PostDelayed(EnableAction, DebounceTimeMS);
            }
        }

        private void OnClickNoArgs()
        {
            // Clicks registered without arguments reach the shared handler with null event
            // arguments.
            OnClick(this, null);
        }

        /// <summary>
        /// RemoveFromParent runs first because, with no parent, it relies on layoutImp, which is
        /// disposed right after.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                RemoveFromParent();

                visibilityImp?.Dispose();
                visibilityImp = null;

                layoutImp?.Dispose();
                layoutImp = null;

                clickableImp?.Dispose();
                clickableImp = null;

                StyleImplementor?.Dispose();
                StyleImplementor = null;

                accessibilityImp?.Dispose();
                accessibilityImp = null;

                NativeElement?.Dispose();
                NativeElement = null;
            }
        }

        /// <summary>
        /// Assigning a layout pushes the cached positioning mode, width, height and both gravities
        /// onto it. Padding is then read from the style implementor and written back, so the new
        /// layout takes the current padding.
        /// </summary>
        ILayoutProperty ISetLayout.LayoutImp
        {
            get => layoutImp;
            set
            {
                layoutImp = value;
                if (layoutImp != null)
                {
                    layoutImp.UseAbsolutePositioning = useAbsolutePositioning;
                }

                layoutImp?.ComputeWidth(width, widthPercent, widthMode);
                layoutImp?.ComputeHeight(height, heightPercent, heightMode);
                layoutImp?.ComputeHorizontalGravity(horizontalLayoutGravity);
                layoutImp?.ComputeVerticalGravity(verticalLayoutGravity);

                StyleImplementor.SetPadding(PaddingLeft, PaddingTop, PaddingRight, PaddingBottom);
            }
        }

        /// <summary>
        /// A parent container handles the removal when present; otherwise, the layout implementor
        /// detaches the element itself.
        /// </summary>
        private void RemoveFromParent()
        {
            if (Parent != null)
            {
                Parent.RemoveChild(this);
            }
            else
            {
                layoutImp?.RemoveFromParent();
            }
        }

        void ISetLayout.SetParent(IUIElementContainer parent)
        {
            Parent = parent;
        }
    }
}
