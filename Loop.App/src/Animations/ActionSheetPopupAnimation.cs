/*
 * Animates an action sheet popup. Preparing hides the page and moves the content down by the page
 * height. Appearing fades the page in while the content slides up to rest, and Disappearing runs
 * the reverse. Disposing restores full opacity and zero offset. Null content gets only the fade.
 */
using System.Threading.Tasks;
using Loop.App.Styling;
using Rg.Plugins.Popup.Interfaces.Animations;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Loop.App.Animations
{
    /// <summary>
    /// Slides an action sheet up from the bottom of the screen while its background fades in,
    /// and back down when it closes.
    /// </summary>
    public class ActionSheetPopupAnimation : IPopupAnimation
    {
        public void Preparing(View content, PopupPage page)
        {
            page.Opacity = 0;

            if (content != null)
            {
                // Before layout the page height is not positive, so the content starts at its
                // resting place instead of at a negative offset.
                content.TranslationY = page.Height > 0 ? page.Height : 0;
            }
        }

        public void Disposing(View content, PopupPage page)
        {
            page.Opacity = 1;

            if (content != null)
            {
                content.TranslationY = 0;
            }
        }

        public async Task Appearing(View content, PopupPage page)
        {
            // The fade is started but not awaited here, so it runs alongside the slide, and the
            // task ends only when both are done.
            var fade = page.FadeTo(1, AnimationConfiguration.AnimationDuration);

            if (content != null)
            {
                await content.TranslateTo(0, 0, AnimationConfiguration.AnimationDuration, Easing.CubicOut);
            }

            await fade;
        }

        public async Task Disappearing(View content, PopupPage page)
        {
            var fade = page.FadeTo(0, AnimationConfiguration.AnimationDuration);

            if (content != null)
            {
                await content.TranslateTo(0, page.Height > 0 ? page.Height : 0, AnimationConfiguration.AnimationDuration, Easing.CubicIn);
            }

            await fade;
        }
    }
}
