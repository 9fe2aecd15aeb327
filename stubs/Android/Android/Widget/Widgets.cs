// Stand-in for the Android.Widget views that renderers and the app's own views use: text views,
// edit texts, frame layouts, radio buttons and the date picker.
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        private IInputFilter[] _filters = Array.Empty<IInputFilter>();
        private string _text = string.Empty;

        public TextView(Context context) : base(context)
        {
        }

        public TextView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        /// <summary>The text, as the input filters let it through.</summary>
        public string Text
        {
            get => _text;
            set
            {
                Java.Lang.ICharSequence text = new Java.Lang.String(value ?? string.Empty);
                foreach (var filter in _filters)
                {
                    // Filters get a null dest and the old text's length as dend here, whereas
                    // Android passes an empty Spanned with 0 and 0, so a filter that reads dest
                    // gets null.
                    text = filter.FilterFormatted(text, 0, text.Length(), null, 0, _text.Length) ?? text;
                }
                _text = text.ToString();
            }
        }

        public Typeface Typeface { get; set; } = Typeface.Default;

        public InputTypes InputType { get; set; }

        public int CurrentTextColor { get; private set; } = Color.Black.ToArgb();

        public float TextSize { get; private set; } = 14;

        public void SetTextColor(Color color) => CurrentTextColor = color.ToArgb();

        public void SetTextSize(ComplexUnitType unit, float size) => TextSize = TypedValue.ApplyDimension(unit, size, Resources.DisplayMetrics);

        /// <summary>
        /// The style is ignored here; Android applies it to the typeface.
        /// </summary>
        public void SetTypeface(Typeface typeface, TypefaceStyle style) => Typeface = typeface;

        public void SetFilters(IInputFilter[] filters) => _filters = filters ?? Array.Empty<IInputFilter>();
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }
    }

    public class CompoundButton : Button
    {
        public CompoundButton(Context context) : base(context)
        {
        }

        public bool Checked { get; set; }

        public ColorStateList ButtonTintList { get; set; }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context)
        {
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public GravityFlags Gravity { get; set; }
        }
    }

    public class DatePicker : View
    {
        public DatePicker(Context context) : base(context)
        {
        }

        /// <summary>java.util.Calendar day numbers: Sunday is 1.</summary>
        public int FirstDayOfWeek { get; set; } = 1;

        /// <summary>
        /// Both limits start at 0 here, unlike Android's picker, whose range has nonzero defaults.
        /// </summary>
        public long MinDate { get; set; }

        public long MaxDate { get; set; }
    }
}

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 0x1,
        ClassNumber = 0x2,
        TextVariationVisiblePassword = 0x90,
        TextFlagMultiLine = 0x20000,
        TextFlagNoSuggestions = 0x80000,
    }

    public interface ISpanned : Java.Lang.ICharSequence
    {
    }

    /// <summary>Filters text as it is typed: the returned text replaces source[start..end], null keeps it.</summary>
    public interface IInputFilter
    {
        Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }
}
