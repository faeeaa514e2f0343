// Stand-in for the Android platform (Android.Text, Android.Text.Style): there is no Android SDK here. Text
// keeps its characters and spans; a layout breaks lines by a fixed character width (there are no fonts).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Android.Graphics;
using Android.Runtime;
using Java.Lang;

namespace Android.Text
{
    [Flags]
    public enum SpanTypes { ExclusiveExclusive = 33, ExclusiveInclusive = 34, InclusiveExclusive = 17, InclusiveInclusive = 18, Paragraph = 51 }

    [Flags]
    public enum InputTypes
    {
        Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, ClassDatetime = 4,
        TextVariationEmailAddress = 32, TextVariationPassword = 128, TextVariationVisiblePassword = 144,
        TextFlagCapSentences = 16384, TextFlagNoSuggestions = 524288, TextFlagMultiLine = 131072, NumberFlagDecimal = 8192
    }

    public enum TextDirectionHeuristic { Ltr, Rtl }

    public interface ISpanned : ICharSequence
    {
        int GetSpanStart(Java.Lang.Object what);
        int GetSpanEnd(Java.Lang.Object what);
    }

    public interface IEditable : ISpanned
    {
        IEditable Append(string text);
        IEditable Append(ICharSequence text);
        IEditable Insert(int where, string text);
        IEditable Delete(int st, int en);
        IEditable Replace(int st, int en, string text);
        void Clear();
    }

    public interface ITextWatcher : IJavaObject
    {
        void AfterTextChanged(IEditable s);
        void BeforeTextChanged(ICharSequence s, int start, int count, int after);
        void OnTextChanged(ICharSequence s, int start, int before, int count);
    }

    public class SpannableStringBuilder : Java.Lang.Object, IEditable
    {
        readonly StringBuilder text = new StringBuilder();
        readonly List<Span> spans = new List<Span>();

        public SpannableStringBuilder() { }
        public SpannableStringBuilder(string text) { this.text.Append(text); }

        sealed class Span
        {
            public Java.Lang.Object What;
            public int Start, End;
            public SpanTypes Flags;
        }

        public char CharAt(int index) => text[index];
        public int Length() => text.Length;
        public ICharSequence SubSequenceFormatted(int start, int end) => new Java.Lang.String(text.ToString(start, end - start));
        public override string ToString() => text.ToString();
        public IEnumerator<char> GetEnumerator() => text.ToString().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            if (start < 0 || end > text.Length || start > end) throw new IndexOutOfRangeException("setSpan (" + start + " ... " + end + ") ends beyond length " + text.Length);
            spans.RemoveAll(s => s.What == what);
            spans.Add(new Span { What = what, Start = start, End = end, Flags = flags });
        }

        public void RemoveSpan(Java.Lang.Object what) => spans.RemoveAll(s => s.What == what);
        public int GetSpanStart(Java.Lang.Object what) => spans.Find(s => s.What == what)?.Start ?? -1;
        public int GetSpanEnd(Java.Lang.Object what) => spans.Find(s => s.What == what)?.End ?? -1;

        public T[] GetSpans<T>(int start, int end) where T : Java.Lang.Object
        {
            var result = new List<T>();
            foreach (var s in spans)
            {
                if (s.What is T t && s.Start < end && s.End > start) result.Add(t);
            }
            return result.ToArray();
        }

        public IEditable Append(string value) => Replace(text.Length, text.Length, value);
        public IEditable Append(ICharSequence value) => Append(value?.ToString());
        public IEditable Insert(int where, string value) => Replace(where, where, value);
        public IEditable Delete(int st, int en) => Replace(st, en, "");
        public void Clear() => Replace(0, text.Length, "");

        /// <summary>Replaces [st, en) and moves the spans after it, as the platform does.</summary>
        public IEditable Replace(int st, int en, string value)
        {
            value = value ?? "";
            text.Remove(st, en - st);
            text.Insert(st, value);
            var delta = value.Length - (en - st);
            foreach (var s in spans)
            {
                s.Start = Shift(s.Start, st, en, delta);
                s.End = Shift(s.End, st, en, delta);
            }
            return this;
        }

        static int Shift(int pos, int st, int en, int delta)
        {
            if (pos >= en) return pos + delta;
            if (pos > st) return st;
            return pos;
        }
    }

    public class SpannableString : SpannableStringBuilder
    {
        public SpannableString(string text) : base(text) { }
    }

    public class TextPaint : Paint
    {
        public TextPaint() { }
        public TextPaint(PaintFlags flags) : base(flags) { }
        public float Density { get; set; } = 1f;
    }

    public static class TextUtils
    {
        public static bool IsEmpty(string str) => string.IsNullOrEmpty(str);
        public static int IndexOf(string s, char ch, int start) => s.IndexOf(ch, start);

        public sealed class TruncateAt : Java.Lang.Object
        {
            TruncateAt(string name) { Name = name; }
            public string Name { get; }
            public static TruncateAt Start { get; } = new TruncateAt("START");
            public static TruncateAt Middle { get; } = new TruncateAt("MIDDLE");
            public static TruncateAt End { get; } = new TruncateAt("END");
            public static TruncateAt Marquee { get; } = new TruncateAt("MARQUEE");
        }
    }

    public abstract class Layout : Java.Lang.Object
    {
        readonly List<string> lines = new List<string>();
        readonly List<int> lineStarts = new List<int>();

        protected Layout(ICharSequence text, TextPaint paint, int width, Alignment align, float spacingMult, float spacingAdd)
        {
            Text = text;
            Paint = paint;
            Width = width;
            SpacingMultiplier = spacingMult;
            SpacingAdd = spacingAdd;
            Alignment0 = align;
            BreakLines();
        }

        public ICharSequence Text { get; }
        public TextPaint Paint { get; }
        public int Width { get; }
        public float SpacingMultiplier { get; }
        public float SpacingAdd { get; }
        Alignment Alignment0 { get; }
        public int LineCount => lines.Count;
        public int Height => (int)System.Math.Ceiling(lines.Count * LineHeight);
        float LineHeight => (Paint?.TextSize ?? 12f) * 1.2f * SpacingMultiplier + SpacingAdd;

        public string GetLineText(int line) => lines[line];
        public int GetLineStart(int line) => lineStarts[line];
        /// <summary>The offset after the line, its trailing spaces and line break included.</summary>
        public int GetLineEnd(int line) => line + 1 < lineStarts.Count ? lineStarts[line + 1] : (Text?.ToString() ?? "").Length;
        /// <summary>The text is drawn as one run on the first line's baseline: there are no glyphs to place here.</summary>
        public virtual void Draw(Canvas canvas) => canvas.DrawText(Text?.ToString() ?? "", 0, Paint?.TextSize ?? 12f, Paint);

        /// <summary>Greedy breaking at spaces and new lines, each character half the text size wide.</summary>
        void BreakLines()
        {
            var charWidth = (Paint?.TextSize ?? 12f) * 0.5f;
            var perLine = System.Math.Max(1, (int)(Width / charWidth));
            var offset = 0;
            foreach (var paragraph in (Text?.ToString() ?? "").Split('\n'))
            {
                var rest = paragraph;
                var start = offset;
                while (rest.Length > perLine)
                {
                    var cut = rest.LastIndexOf(' ', perLine);
                    if (cut <= 0) cut = perLine;
                    lines.Add(rest.Substring(0, cut));
                    lineStarts.Add(start);
                    var next = rest.Substring(cut).TrimStart(' ');
                    start += rest.Length - next.Length;
                    rest = next;
                }
                lines.Add(rest);
                lineStarts.Add(start);
                offset += paragraph.Length + 1;
            }
        }

        public enum Alignment { AlignNormal = 0, AlignOpposite = 1, AlignCenter = 2 }
    }

    public class StaticLayout : Layout
    {
        public StaticLayout(ICharSequence source, TextPaint paint, int width, Alignment align, float spacingmult, float spacingadd, bool includepad)
            : base(source, paint, width, align, spacingmult, spacingadd) { }

        public StaticLayout(string source, TextPaint paint, int width, Alignment align, float spacingmult, float spacingadd, bool includepad)
            : this(new Java.Lang.String(source), paint, width, align, spacingmult, spacingadd, includepad) { }

        public sealed class Builder : Java.Lang.Object
        {
            ICharSequence source;
            TextPaint paint;
            int width;
            Alignment alignment;
            float spacingAdd, spacingMult = 1f;
            bool includePad;

            public static Builder Obtain(ICharSequence source, int start, int end, TextPaint paint, int width) =>
                new Builder { source = source.SubSequenceFormatted(start, end), paint = paint, width = width };

            public Builder SetAlignment(Alignment value) { alignment = value; return this; }
            public Builder SetLineSpacing(float add, float mult) { spacingAdd = add; spacingMult = mult; return this; }
            public Builder SetIncludePad(bool value) { includePad = value; return this; }
            public Builder SetMaxLines(int value) => this;
            public StaticLayout Build() => new StaticLayout(source, paint, width, alignment, spacingMult, spacingAdd, includePad);
        }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable) { Editable = editable; }
        public IEditable Editable { get; }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after)
        {
            Text = text; Start = start; BeforeCount = before; AfterCount = after;
        }
        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public interface IInputFilter : IJavaObject
    {
        ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }

    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        public InputFilterLengthFilter(int max) { Max = max; }
        public int Max { get; }

        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            var keep = Max - (dest.Length() - (dend - dstart));
            if (keep <= 0) return new Java.Lang.String("");
            if (keep >= end - start) return null;
            return source.SubSequenceFormatted(start, start + keep);
        }
    }
}

namespace Android.Text.Method
{
    public interface ITransformationMethod : IJavaObject { }

    public class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
        public static PasswordTransformationMethod Instance { get; } = new PasswordTransformationMethod();
    }
}

namespace Android.Text.Style
{
    public abstract class CharacterStyle : Java.Lang.Object { }

    public abstract class MetricAffectingSpan : CharacterStyle
    {
        public virtual void UpdateDrawState(TextPaint tp) { }
        public virtual void UpdateMeasureState(TextPaint textPaint) { }
    }

    public class TypefaceSpan : MetricAffectingSpan
    {
        public TypefaceSpan(string family) { Family = family; }
        public string Family { get; }
    }

    public class StyleSpan : MetricAffectingSpan
    {
        public StyleSpan(TypefaceStyle style) { Style = style; }
        public TypefaceStyle Style { get; }
    }

    public class AbsoluteSizeSpan : MetricAffectingSpan
    {
        public AbsoluteSizeSpan(int size, bool dip) { Size = size; Dip = dip; }
        public int Size { get; }
        public bool Dip { get; }
    }

    public class ForegroundColorSpan : CharacterStyle
    {
        public ForegroundColorSpan(Color color) { ForegroundColor = color; }
        public Color ForegroundColor { get; }
    }

    public class UnderlineSpan : CharacterStyle { }
}
