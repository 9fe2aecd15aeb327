/*
 * Sets up the Android editor as a multi-line text field and strips emoji from text as it is typed
 * or pasted. The renderer sets the input type, font and a transparent background, then installs a
 * filter that rebuilds incoming text from the characters it allows.
 */
using Android.Content;
using Android.Graphics;
using Android.Text;
using Java.Lang;
using Loop.App.Controls;
using Xamarin.Forms.Platform.Android;

namespace Loop.Droid.Renderers
{
    public class CustomNoEmojiEditorRenderer : EditorRenderer
    {
        public CustomNoEmojiEditorRenderer(Context context) : base(context)
        {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Editor> e)
        {
            base.OnElementChanged(e);
            if (Control != null)
            {
                Control.InputType = InputTypes.ClassText | InputTypes.TextVariationVisiblePassword | InputTypes.TextFlagMultiLine;
                Control.SetTypeface(Typeface.Default, TypefaceStyle.Normal);
                Control.SetBackgroundColor(Color.Transparent);
                // This array replaces any filters the control already had.
                Control.SetFilters(new[] { new EmojiInputFilter() });
            }
        }
    }

    public class EmojiInputFilter : Object, IInputFilter
    {
        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            var stringBuilder = new StringBuilder();

            foreach (char c in source)
            {
                // A character is dropped if it is half of a surrogate pair, as most emoji are in
                // UTF-16, or if it is in the OtherSymbol category.
                if (!char.IsSurrogate(c) && System.Char.GetUnicodeCategory(c) != System.Globalization.UnicodeCategory.OtherSymbol)
                {
                    stringBuilder.Append(c.ToString());
                }
            }

            return new String(stringBuilder.ToString());
        }
    }
}
