/*
 * Checks that EmojiInputFilter, set on a real EditText, strips emoji and symbols such as ☀ and ♥
 * from assigned text, while letters with umlauts, digits and punctuation stay.
 */
using Android.Widget;
using Loop.Droid.Renderers;
using Xunit;

namespace Loop.Tests.Droid
{
    public class EmojiInputFilterTests
    {
        [Theory]
        [InlineData("Hi 😀 there", "Hi  there")]
        [InlineData("Sun ☀ and heart ♥", "Sun  and heart ")]
        [InlineData("Plain text, 123 & äöü.", "Plain text, 123 & äöü.")]
        public void Typed_text_loses_emoji_and_symbols_only(string typed, string kept)
        {
            var field = new EditText(Android.App.Application.Context);
            field.SetFilters(new[] { new EmojiInputFilter() });

            field.Text = typed;

            Assert.Equal(kept, field.Text);
        }
    }
}
