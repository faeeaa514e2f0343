// Stand-in for the Android platform (Android.Widget): there is no Android SDK here. Widgets keep what the
// code sets on them (text, images, progress, checked state); lists build their rows from the adapter.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Java.Lang;

namespace Android.Widget
{
    public enum Orientation { Horizontal = 0, Vertical = 1 }

    public enum ChoiceMode { None = 0, Single = 1, Multiple = 2, MultipleModal = 3 }

    public enum ScrollState { Idle = 0, TouchScroll = 1, Fling = 2 }

    public enum ToastLength { Short = 0, Long = 1 }

    public class TextView : View
    {
        ICharSequence text = new Java.Lang.String("");
        readonly List<ITextWatcher> watchers = new List<ITextWatcher>();
        IOnEditorActionListener editorActionListener;
        int maxLines = int.MaxValue;

        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public string Text
        {
            get => text.ToString();
            set => SetText(new Java.Lang.String(value ?? ""), BufferType.Normal);
        }

        public ICharSequence TextFormatted
        {
            get => text;
            set => SetText(value, BufferType.Normal);
        }

        public void SetText(string value, BufferType type) => SetText(new Java.Lang.String(value ?? ""), type);
        public void SetText(ICharSequence value) => SetText(value, BufferType.Normal);

        /// <summary>Sets the text and tells the text watchers and the text events, as typing would.</summary>
        public virtual void SetText(ICharSequence value, BufferType type)
        {
            value = value ?? new Java.Lang.String("");
            var old = text;
            foreach (var w in watchers.ToArray()) w.BeforeTextChanged(old, 0, old.Length(), value.Length());
            BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(old, 0, old.Length(), value.Length()));
            text = this is EditText || type == BufferType.Editable ? (ICharSequence)new SpannableStringBuilder(value.ToString()) : value;
            foreach (var w in watchers.ToArray()) w.OnTextChanged(text, 0, old.Length(), text.Length());
            TextChanged?.Invoke(this, new TextChangedEventArgs(text, 0, old.Length(), text.Length()));
            var editable = text as IEditable ?? new SpannableStringBuilder(text.ToString());
            foreach (var w in watchers.ToArray()) w.AfterTextChanged(editable);
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(editable));
            RequestLayout();
        }

        public event EventHandler<TextChangedEventArgs> BeforeTextChanged;
        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;

        public void AddTextChangedListener(ITextWatcher watcher) => watchers.Add(watcher);
        public void RemoveTextChangedListener(ITextWatcher watcher) => watchers.Remove(watcher);

        public IEditable EditableText => text as IEditable;
        public int Length() => text.Length();

        public string Hint { get; set; }
        public ICharSequence HintFormatted { get => Hint == null ? null : new Java.Lang.String(Hint); set => Hint = value?.ToString(); }
        public ColorStateList HintTextColors { get; private set; }
        public void SetHintTextColor(Color color) => HintTextColors = ColorStateList.ValueOf(color);

        public float TextSize { get; set; } = 28f;
        public void SetTextSize(ComplexUnitType unit, float size) => TextSize = TypedValue.ApplyDimension(unit, size, Resources.DisplayMetrics);

        public ColorStateList TextColors { get; private set; } = ColorStateList.ValueOf(Color.Black);
        public int CurrentTextColor => TextColors.GetColorForState(DrawableState, TextColors.DefaultColor);
        public void SetTextColor(Color color) => TextColors = ColorStateList.ValueOf(color);
        public void SetTextColor(ColorStateList colors) => TextColors = colors;

        public GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Start;
        public virtual int MaxLines => maxLines;
        public void SetMaxLines(int value) => maxLines = value;
        public void SetLines(int lines) { maxLines = lines; MinLines = lines; }
        public int MinLines { get; set; }
        public void SetMinLines(int value) => MinLines = value;
        public void SetSingleLine(bool singleLine) => maxLines = singleLine ? 1 : int.MaxValue;
        /// <summary>
        /// Ignored here; Android's limits the width to that many ems.
        /// </summary>
        public void SetMaxEms(int maxEms) { }
        public int MaxWidth { get; set; } = int.MaxValue;
        public void SetMaxWidth(int value) => MaxWidth = value;
        public TextUtils.TruncateAt Ellipsize { get; set; }
        public bool IncludeFontPadding { get; private set; } = true;
        public void SetIncludeFontPadding(bool includePad) => IncludeFontPadding = includePad;
        public float LineSpacingExtra { get; private set; }
        public float LineSpacingMultiplier { get; private set; } = 1f;
        public void SetLineSpacing(float add, float mult) { LineSpacingExtra = add; LineSpacingMultiplier = mult; }
        public float LetterSpacing { get; set; }
        public TextPaint Paint { get; } = new TextPaint();
        public Typeface Typeface { get => Paint.Typeface; set => Paint.Typeface = value; }
        public void SetTypeface(Typeface tf) => Typeface = tf;
        public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = Typeface.Create(tf, style);
        public Android.Text.Method.ITransformationMethod TransformationMethod { get; set; }
        public InputTypes InputType { get; set; } = InputTypes.ClassText;
        public ImeAction ImeOptions { get; set; }
        public bool CursorVisible { get; private set; } = true;
        public void SetCursorVisible(bool visible) => CursorVisible = visible;
        public bool TextIsSelectable { get; set; }
        public void SetTextIsSelectable(bool selectable) => TextIsSelectable = selectable;
        public bool AllCaps { get; private set; }
        public void SetAllCaps(bool allCaps) => AllCaps = allCaps;
        /// <summary>
        /// Always null here; Android's returns the text layout once the view has been measured.
        /// </summary>
        public Layout Layout => null;
        /// <summary>
        /// Counts only the lines split on newline characters; Android's counts the lines of its
        /// layout, including wrapped lines.
        /// </summary>
        public int LineCount => Text.Length == 0 ? 0 : Text.Split('\n').Length;
        public int LineHeight => (int)(TextSize * 1.2f);

        IInputFilter[] filters = new IInputFilter[0];
        public void SetFilters(IInputFilter[] value) => filters = value ?? new IInputFilter[0];
        public IInputFilter[] GetFilters() => filters;

        /// <summary>
        /// The compound and total paddings are just the plain paddings, and both compound-drawable
        /// setters below ignore their drawables; Android's draws those drawables beside the text
        /// and adds their size to these paddings.
        /// </summary>
        public int CompoundPaddingLeft => PaddingLeft;
        public int CompoundPaddingRight => PaddingRight;
        public int CompoundPaddingTop => PaddingTop;
        public int CompoundPaddingBottom => PaddingBottom;
        public int TotalPaddingLeft => PaddingLeft;
        public int TotalPaddingRight => PaddingRight;
        public int TotalPaddingTop => PaddingTop;
        public int TotalPaddingBottom => PaddingBottom;
        public void SetCompoundDrawables(Drawable left, Drawable top, Drawable right, Drawable bottom) { }
        public void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom) { }
        public int CompoundDrawablePadding { get; set; }

        public void SetOnEditorActionListener(IOnEditorActionListener l) => editorActionListener = l;

        /// <summary>What the keyboard's action key does: the listener, then the EditorAction handlers.</summary>
        public virtual void OnEditorAction(ImeAction actionCode)
        {
            if (editorActionListener != null && editorActionListener.OnEditorAction(this, actionCode, null)) return;
            EditorAction?.Invoke(this, new EditorActionEventArgs(true, actionCode, null));
        }

        /// <summary>Text measures at half the text size per character; there are no fonts here.</summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var lines = Text.Split('\n');
            var w = (int)(lines.Max(l => l.Length) * TextSize * 0.5f) + PaddingLeft + PaddingRight;
            var h = (int)(System.Math.Min(lines.Length, MaxLines) * TextSize * 1.2f) + PaddingTop + PaddingBottom;
            SetMeasuredDimension(ResolveSize(System.Math.Max(w, MinimumWidth), widthMeasureSpec), ResolveSize(System.Math.Max(h, MinimumHeight), heightMeasureSpec));
        }

        public interface IOnEditorActionListener : IJavaObject
        {
            bool OnEditorAction(TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e);
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e) { Handled = handled; ActionId = actionId; Event = e; }
            public bool Handled { get; set; }
            public ImeAction ActionId { get; }
            public KeyEvent Event { get; }
        }

        public enum BufferType { Normal = 0, Spannable = 1, Editable = 2 }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { Clickable = true; Focusable = true; FocusableInTouchMode = true; }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; Focusable = true; FocusableInTouchMode = true; }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Clickable = true; Focusable = true; FocusableInTouchMode = true; }
        protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int SelectionStart { get; private set; }
        public int SelectionEnd { get; private set; }
        /// <summary>
        /// Neither overload checks the index against the text length; Android's throws
        /// IndexOutOfBoundsException for a position outside the text.
        /// </summary>
        public void SetSelection(int index) { SelectionStart = SelectionEnd = index; }
        public void SetSelection(int start, int stop) { SelectionStart = start; SelectionEnd = stop; }
        public void SelectAll() { SelectionStart = 0; SelectionEnd = Length(); }

        /// <summary>What typing does: the text passes the input filters (e.g. a length filter), then is set.</summary>
        public void Type(string typed)
        {
            var current = new SpannableStringBuilder(Text);
            ICharSequence insert = new Java.Lang.String(typed);
            foreach (var f in GetFilters())
            {
                insert = f.FilterFormatted(insert, 0, insert.Length(), current, current.Length(), current.Length()) ?? insert;
            }
            Text = Text + insert;
            SetSelection(Length());
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { Clickable = true; Focusable = true; }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; Focusable = true; }
        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Clickable = true; Focusable = true; }
        protected Button(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { Clickable = true; }
    }

    public abstract class CompoundButton : Button
    {
        bool isChecked;

        protected CompoundButton(Context context) : base(context) { }
        protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected CompoundButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public virtual bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public virtual void Toggle() => Checked = !Checked;

        public override bool PerformClick()
        {
            Toggle();
            return base.PerformClick();
        }

        public Drawable ButtonDrawable { get; set; }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }
        public Switch(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Drawable ThumbDrawable { get; set; }
        public Drawable TrackDrawable { get; set; }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Drawable Drawable { get; private set; }
        public Matrix ImageMatrix { get; set; } = new Matrix();
        public ScaleType GetScaleType() => scaleType;
        ScaleType scaleType = ScaleType.FitCenter;
        public bool AdjustViewBounds { get; private set; }
        public ColorFilter ColorFilter { get; private set; }
        public ColorStateList ImageTintList { get; set; }

        public virtual void SetImageDrawable(Drawable drawable) { Drawable = drawable; RequestLayout(); }
        public virtual void SetImageBitmap(Bitmap bm) => SetImageDrawable(bm == null ? null : new BitmapDrawable(bm));
        /// <summary>
        /// Ignored, and the current drawable stays as it was; Android's loads the resource and
        /// shows it.
        /// </summary>
        public virtual void SetImageResource(int resId) { }
        public void SetScaleType(ScaleType type) => scaleType = type;
        public void SetAdjustViewBounds(bool adjustViewBounds) => AdjustViewBounds = adjustViewBounds;
        public void SetColorFilter(ColorFilter cf) => ColorFilter = cf;
        public void SetColorFilter(Color color) => ColorFilter = new PorterDuffColorFilter(color, PorterDuff.Mode.SrcAtop);
        public void ClearColorFilter() => ColorFilter = null;

        public sealed class ScaleType : Java.Lang.Object
        {
            ScaleType(string name) { Name = name; }
            public string Name { get; }
            public static ScaleType Matrix { get; } = new ScaleType("MATRIX");
            public static ScaleType FitXy { get; } = new ScaleType("FIT_XY");
            public static ScaleType FitStart { get; } = new ScaleType("FIT_START");
            public static ScaleType FitCenter { get; } = new ScaleType("FIT_CENTER");
            public static ScaleType FitEnd { get; } = new ScaleType("FIT_END");
            public static ScaleType Center { get; } = new ScaleType("CENTER");
            public static ScaleType CenterCrop { get; } = new ScaleType("CENTER_CROP");
            public static ScaleType CenterInside { get; } = new ScaleType("CENTER_INSIDE");
            public override string ToString() => Name;
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { Clickable = true; Focusable = true; }
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; Focusable = true; }
        protected ImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class ProgressBar : View
    {
        int progress, secondaryProgress, max = 100;

        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ProgressBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public bool Indeterminate { get; set; }
        public Drawable IndeterminateDrawable { get; set; }
        public Drawable ProgressDrawable { get; set; }
        public ColorStateList IndeterminateTintList { get; set; }
        public ColorStateList ProgressTintList { get; set; }
        public virtual int Max { get => max; set { max = value; if (progress > max) progress = max; } }
        public int Min { get; set; }
        public virtual int Progress { get => progress; set => SetProgressInternal(value, false); }
        public int SecondaryProgress { get => secondaryProgress; set => secondaryProgress = System.Math.Max(Min, System.Math.Min(max, value)); }
        /// <summary>
        /// The animate flag is ignored, and the change is applied at once as not coming from the
        /// user.
        /// </summary>
        public void SetProgress(int value, bool animate) => SetProgressInternal(value, false);

        internal virtual void SetProgressInternal(int value, bool fromUser)
        {
            value = System.Math.Max(Min, System.Math.Min(max, value));
            if (value == progress) return;
            progress = value;
            OnProgressChanged(fromUser);
        }

        internal virtual void OnProgressChanged(bool fromUser) { }
    }

    public abstract class AbsSeekBar : ProgressBar
    {
        protected AbsSeekBar(Context context) : base(context) { }
        protected AbsSeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AbsSeekBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public Drawable Thumb { get; set; }
        public void SetThumb(Drawable thumb) => Thumb = thumb;
        public int ThumbOffset { get; set; }
        public bool SplitTrack { get; set; }
    }

    public class SeekBar : AbsSeekBar
    {
        IOnSeekBarChangeListener listener;

        public SeekBar(Context context) : base(context) { }
        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public SeekBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        public event EventHandler<StartTrackingTouchEventArgs> StartTrackingTouch;
        public event EventHandler<StopTrackingTouchEventArgs> StopTrackingTouch;

        public void SetOnSeekBarChangeListener(IOnSeekBarChangeListener l) => listener = l;

        /// <summary>What dragging the thumb to a value does: start, change from the user, stop.</summary>
        public void DragTo(int value)
        {
            listener?.OnStartTrackingTouch(this);
            StartTrackingTouch?.Invoke(this, new StartTrackingTouchEventArgs(this));
            SetProgressInternal(value, true);
            listener?.OnStopTrackingTouch(this);
            StopTrackingTouch?.Invoke(this, new StopTrackingTouchEventArgs(this));
        }

        internal override void OnProgressChanged(bool fromUser)
        {
            listener?.OnProgressChanged(this, Progress, fromUser);
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, Progress, fromUser));
        }

        public interface IOnSeekBarChangeListener : IJavaObject
        {
            void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser);
            void OnStartTrackingTouch(SeekBar seekBar);
            void OnStopTrackingTouch(SeekBar seekBar);
        }

        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser) { SeekBar = seekBar; Progress = progress; FromUser = fromUser; }
            public SeekBar SeekBar { get; }
            public int Progress { get; }
            public bool FromUser { get; }
        }

        public class StartTrackingTouchEventArgs : EventArgs
        {
            public StartTrackingTouchEventArgs(SeekBar seekBar) { SeekBar = seekBar; }
            public SeekBar SeekBar { get; }
        }

        public class StopTrackingTouchEventArgs : EventArgs
        {
            public StopTrackingTouchEventArgs(SeekBar seekBar) { SeekBar = seekBar; }
            public SeekBar SeekBar { get; }
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public bool MeasureAllChildren { get; set; }
        public Drawable ForegroundDrawable { get; set; }

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => p is MarginLayoutParams m ? new LayoutParams(m) : new LayoutParams(p);

        /// <summary>
        /// MeasureAllChildren is never consulted, so gone children are always skipped; Android's
        /// measures them too when it is set.
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int maxW = 0, maxH = 0;
            for (var i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                if (child.Visibility == ViewStates.Gone) continue;
                MeasureChildWithMargins(child, widthMeasureSpec, 0, heightMeasureSpec, 0);
                var lp = child.LayoutParameters as MarginLayoutParams;
                maxW = System.Math.Max(maxW, child.MeasuredWidth + (lp?.LeftMargin ?? 0) + (lp?.RightMargin ?? 0));
                maxH = System.Math.Max(maxH, child.MeasuredHeight + (lp?.TopMargin ?? 0) + (lp?.BottomMargin ?? 0));
            }
            SetMeasuredDimension(ResolveSize(maxW + PaddingLeft + PaddingRight, widthMeasureSpec), ResolveSize(maxH + PaddingTop + PaddingBottom, heightMeasureSpec));
        }

        /// <summary>
        /// Each child is placed at the top-left corner, inside padding and margins, and
        /// LayoutParams.Gravity is not used; Android's FrameLayout positions each child by its
        /// layout gravity.
        /// </summary>
        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            for (var i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                if (child.Visibility == ViewStates.Gone) continue;
                var lp = child.LayoutParameters as MarginLayoutParams;
                var l = PaddingLeft + (lp?.LeftMargin ?? 0);
                var t = PaddingTop + (lp?.TopMargin ?? 0);
                child.Layout(l, t, l + child.MeasuredWidth, t + child.MeasuredHeight);
            }
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height) { Gravity = gravity; }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public LayoutParams(MarginLayoutParams source) : base(source) { }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }
            protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public GravityFlags Gravity { get; set; } = (GravityFlags)(-1);
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Orientation Orientation { get; set; } = Orientation.Horizontal;
        public void SetOrientation(Orientation orientation) => Orientation = orientation;
        public bool BaselineAligned { get; set; } = true;
        public float WeightSum { get; set; } = -1f;
        public GravityFlags Gravity { get; set; }
        public void SetGravity(GravityFlags gravity) => Gravity = gravity;

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() =>
            Orientation == Orientation.Horizontal
                ? new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
                : new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => p is MarginLayoutParams m ? new LayoutParams(m) : new LayoutParams(p);

        /// <summary>Children one after the other along the orientation (weights are not shared out).</summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int along = 0, across = 0;
            var vertical = Orientation == Orientation.Vertical;
            for (var i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                if (child.Visibility == ViewStates.Gone) continue;
                MeasureChildWithMargins(child, widthMeasureSpec, vertical ? 0 : along, heightMeasureSpec, vertical ? along : 0);
                var lp = child.LayoutParameters as MarginLayoutParams;
                int mw = (lp?.LeftMargin ?? 0) + (lp?.RightMargin ?? 0), mh = (lp?.TopMargin ?? 0) + (lp?.BottomMargin ?? 0);
                along += vertical ? child.MeasuredHeight + mh : child.MeasuredWidth + mw;
                across = System.Math.Max(across, vertical ? child.MeasuredWidth + mw : child.MeasuredHeight + mh);
            }
            var w = (vertical ? across : along) + PaddingLeft + PaddingRight;
            var h = (vertical ? along : across) + PaddingTop + PaddingBottom;
            SetMeasuredDimension(ResolveSize(w, widthMeasureSpec), ResolveSize(h, heightMeasureSpec));
        }

        /// <summary>
        /// Children are stacked from the start edge, and neither the layout's Gravity nor a child's
        /// LayoutParams.Gravity moves them; Android's LinearLayout applies both.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            var pos = Orientation == Orientation.Vertical ? PaddingTop : PaddingLeft;
            for (var i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                if (child.Visibility == ViewStates.Gone) continue;
                var lp = child.LayoutParameters as MarginLayoutParams;
                if (Orientation == Orientation.Vertical)
                {
                    pos += lp?.TopMargin ?? 0;
                    var x = PaddingLeft + (lp?.LeftMargin ?? 0);
                    child.Layout(x, pos, x + child.MeasuredWidth, pos + child.MeasuredHeight);
                    pos += child.MeasuredHeight + (lp?.BottomMargin ?? 0);
                }
                else
                {
                    pos += lp?.LeftMargin ?? 0;
                    var y = PaddingTop + (lp?.TopMargin ?? 0);
                    child.Layout(pos, y, pos + child.MeasuredWidth, y + child.MeasuredHeight);
                    pos += child.MeasuredWidth + (lp?.RightMargin ?? 0);
                }
            }
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public LayoutParams(MarginLayoutParams source) : base(source) { }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }
            protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public float Weight { get; set; }
            public GravityFlags Gravity { get; set; } = (GravityFlags)(-1);
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public ScrollView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected ScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public bool FillViewport { get; set; }
        public bool SmoothScrollingEnabled { get; set; } = true;
        public event EventHandler<ScrollChangeEventArgs> ScrollChange;

        /// <summary>
        /// Jumps at once, with no animation and no clamping to the content size; Android's animates
        /// and keeps the scroll within the content. OnScrollChanged and ScrollChange fire here even
        /// when the position does not change.
        /// </summary>
        public void SmoothScrollTo(int x, int y) => ScrollToAndTell(x, y);
        /// <summary>
        /// Does nothing and returns nothing; Android's scrolls to the top or bottom and returns a
        /// bool.
        /// </summary>
        public void FullScroll(FocusSearchDirection direction) { }

        internal void ScrollToAndTell(int x, int y)
        {
            int oldX = ScrollX, oldY = ScrollY;
            ScrollTo(x, y);
            OnScrollChanged(x, y, oldX, oldY);
            ScrollChange?.Invoke(this, new ScrollChangeEventArgs(this, x, y, oldX, oldY));
        }

        protected virtual void OnScrollChanged(int l, int t, int oldl, int oldt) { }
    }

    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected HorizontalScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public bool FillViewport { get; set; }
        public bool SmoothScrollingEnabled { get; set; } = true;
        public event EventHandler<ScrollChangeEventArgs> ScrollChange;

        /// <summary>
        /// Like ScrollView.SmoothScrollTo in this stub, this is an immediate, unclamped jump that
        /// always fires the scroll callbacks.
        /// </summary>
        public void SmoothScrollTo(int x, int y)
        {
            int oldX = ScrollX, oldY = ScrollY;
            ScrollTo(x, y);
            OnScrollChanged(x, y, oldX, oldY);
            ScrollChange?.Invoke(this, new ScrollChangeEventArgs(this, x, y, oldX, oldY));
        }

        /// <summary>
        /// Does nothing, unlike Android's, which scrolls to the left or right edge.
        /// </summary>
        public void FullScroll(FocusSearchDirection direction) { }
        protected virtual void OnScrollChanged(int l, int t, int oldl, int oldt) { }
    }

    public class ScrollChangeEventArgs : EventArgs
    {
        public ScrollChangeEventArgs(View v, int scrollX, int scrollY, int oldScrollX, int oldScrollY)
        {
            V = v; ScrollX = scrollX; ScrollY = scrollY; OldScrollX = oldScrollX; OldScrollY = oldScrollY;
        }
        public View V { get; }
        public int ScrollX { get; }
        public int ScrollY { get; }
        public int OldScrollX { get; }
        public int OldScrollY { get; }
    }

    public interface IAdapter : IJavaObject
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        int GetItemViewType(int position);
        View GetView(int position, View convertView, ViewGroup parent);
        int ViewTypeCount { get; }
        bool HasStableIds { get; }
        bool IsEmpty { get; }
        void RegisterDataSetObserver(Android.Database.DataSetObserver observer);
        void UnregisterDataSetObserver(Android.Database.DataSetObserver observer);
    }

    public interface IListAdapter : IAdapter
    {
        bool AreAllItemsEnabled();
        bool IsEnabled(int position);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        readonly List<Android.Database.DataSetObserver> observers = new List<Android.Database.DataSetObserver>();

        protected BaseAdapter() { }
        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual int GetItemViewType(int position) => 0;
        public virtual int ViewTypeCount => 1;
        public virtual bool HasStableIds => false;
        public virtual bool IsEmpty => Count == 0;
        public virtual bool AreAllItemsEnabled() => true;
        public virtual bool IsEnabled(int position) => true;

        public void RegisterDataSetObserver(Android.Database.DataSetObserver observer) => observers.Add(observer);
        public void UnregisterDataSetObserver(Android.Database.DataSetObserver observer) => observers.Remove(observer);

        public virtual void NotifyDataSetChanged()
        {
            foreach (var o in observers.ToArray()) o.OnChanged();
        }

        public virtual void NotifyDataSetInvalidated()
        {
            foreach (var o in observers.ToArray()) o.OnInvalidated();
        }
    }

    public class ArrayAdapter : BaseAdapter
    {
        readonly List<Java.Lang.Object> items = new List<Java.Lang.Object>();

        /// <summary>
        /// textViewResourceId is ignored, and GetView produces plain TextViews; Android's inflates
        /// each row from that resource.
        /// </summary>
        public ArrayAdapter(Context context, int textViewResourceId) { Context = context; }
        protected ArrayAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Context Context { get; }
        public override int Count => items.Count;
        public override Java.Lang.Object GetItem(int position) => items[position];
        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView as TextView ?? new TextView(Context);
            view.Text = items[position]?.ToString();
            return view;
        }

        public void Add(Java.Lang.Object item) { items.Add(item); NotifyDataSetChanged(); }
        public void Clear() { items.Clear(); NotifyDataSetChanged(); }
    }

    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public virtual bool PerformItemClick(View view, int position, long id)
        {
            if (ItemClick == null) return false;
            ItemClick(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
    }

    public abstract class AbsListView : AdapterView
    {
        IOnScrollListener scrollListener;
        IListAdapter adapter;
        readonly Observer observer;

        protected AbsListView(Context context) : base(context) { observer = new Observer(this); }
        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { observer = new Observer(this); }
        protected AbsListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { observer = new Observer(this); }
        protected AbsListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { observer = new Observer(this); }

        public ChoiceMode ChoiceMode { get; set; }
        public bool FastScrollEnabled { get; set; }
        public bool SmoothScrollbarEnabled { get; set; }
        public Drawable Selector { get; set; }
        public void SetSelector(Drawable selector) => Selector = selector;
        /// <summary>
        /// Every item has a row here, so the first visible position is always 0 and the last is the
        /// last child; on Android both follow what is on screen.
        /// </summary>
        public int FirstVisiblePosition => 0;
        public int LastVisiblePosition => ChildCount - 1;
        public void SetOnScrollListener(IOnScrollListener l) => scrollListener = l;

        /// <summary>Rows are built for every item of the adapter (there is no screen to limit them).</summary>
        public virtual IListAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter?.UnregisterDataSetObserver(observer);
                adapter = value;
                adapter?.RegisterDataSetObserver(observer);
                BuildRows();
            }
        }

        /// <summary>The view type of each row built, so that a row is reused only for its own type, as Android does.</summary>
        readonly List<KeyValuePair<View, int>> rows = new List<KeyValuePair<View, int>>();

        /// <summary>
        /// Runs synchronously each time the adapter is set or reports a change, and builds a row
        /// for every item; Android's list asks the adapter only for the rows that fit on screen,
        /// during layout.
        /// </summary>
        void BuildRows()
        {
            var old = new List<KeyValuePair<View, int>>(rows);
            rows.Clear();
            RemoveAllViews();
            if (adapter == null) return;
            for (var i = 0; i < adapter.Count; i++)
            {
                var type = adapter.GetItemViewType(i);
                var reuse = type < 0 ? -1 : i < old.Count && old[i].Value == type ? i : old.FindIndex(r => r.Value == type);
                var convert = reuse < 0 ? null : old[reuse].Key;
                if (reuse >= 0) old[reuse] = new KeyValuePair<View, int>(null, -1);
                var row = adapter.GetView(i, convert, this);
                if (row == null) continue;
                if (row.Parent is ViewGroup p) p.RemoveView(row);
                AddView(row);
                rows.Add(new KeyValuePair<View, int>(row, type));
            }
            // Reports every row as visible (first 0, count ChildCount, total Count) once per
            // rebuild; Android's reports the rows on screen as the list scrolls.
            scrollListener?.OnScroll(this, 0, ChildCount, adapter.Count);
        }

        /// <summary>A tap on the row at the position.</summary>
        public bool PerformItemClick(int position) =>
            adapter != null && adapter.IsEnabled(position) && PerformItemClick(GetChildAt(position), position, adapter.GetItemId(position));

        /// <summary>
        /// These three do nothing because every row is already laid out; Android's scroll to or
        /// select the position.
        /// </summary>
        public void SmoothScrollToPosition(int position) { }
        public void SmoothScrollToPositionFromTop(int position, int offset) { }
        public void SetSelection(int position) { }

        sealed class Observer : Android.Database.DataSetObserver
        {
            readonly AbsListView owner;
            public Observer(AbsListView owner) { this.owner = owner; }
            public override void OnChanged() => owner.BuildRows();
            public override void OnInvalidated() => owner.BuildRows();
        }

        public interface IOnScrollListener : IJavaObject
        {
            void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount);
            void OnScrollStateChanged(AbsListView view, [GeneratedEnum] ScrollState scrollState);
        }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
        }

        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
    }

    public class ListView : AbsListView
    {
        public ListView(Context context) : base(context) { }
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Drawable Divider { get; set; }
        public int DividerHeight { get; set; }
        public bool ItemsCanFocus { get; set; }
        /// <summary>
        /// Header and footer views are dropped and never become children; Android's shows them
        /// above and below the rows.
        /// </summary>
        public void AddHeaderView(View v) { }
        public void AddFooterView(View v) { }
        /// <summary>
        /// Always true; Android's returns whether the view was a footer it removed.
        /// </summary>
        public bool RemoveFooterView(View v) => true;
    }

    public class TimePicker : FrameLayout
    {
        int hour, minute;

        public TimePicker(Context context) : base(context) { }
        public TimePicker(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler<TimeChangedEventArgs> TimeChanged;

        public int Hour { get => hour; set { hour = value; Tell(); } }
        public int Minute { get => minute; set { minute = value; Tell(); } }
        public void SetIs24HourView(Java.Lang.Boolean is24HourView) => Is24HourView = is24HourView?.BooleanValue() ?? false;
        public bool Is24HourView { get; private set; }

        void Tell() => TimeChanged?.Invoke(this, new TimeChangedEventArgs(this, hour, minute));

        public class TimeChangedEventArgs : EventArgs
        {
            public TimeChangedEventArgs(TimePicker view, int hourOfDay, int minute) { View = view; HourOfDay = hourOfDay; Minute = minute; }
            public TimePicker View { get; }
            public int HourOfDay { get; }
            public int Minute { get; }
        }
    }

    public class Toast : Java.Lang.Object
    {
        /// <summary>The texts shown so far (the host can print them).</summary>
        public static readonly List<string> Shown = new List<string>();
        readonly string text;
        Toast(string text) { this.text = text; }
        /// <summary>
        /// The duration is ignored and nothing is displayed; Show only records the text in Shown.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);
        public void Show() { lock (Shown) Shown.Add(text); }
    }
}

namespace Android.Database
{
    public abstract class DataSetObserver : Java.Lang.Object
    {
        public virtual void OnChanged() { }
        public virtual void OnInvalidated() { }
    }
}

namespace Java.Lang
{
    public sealed class Boolean : Object
    {
        readonly bool value;
        public Boolean(bool value) { this.value = value; }
        public bool BooleanValue() => value;
        public static Boolean True { get; } = new Boolean(true);
        public static Boolean False { get; } = new Boolean(false);
        public override string ToString() => value ? "true" : "false";
    }
}
