// Stand-in for Rg.Plugins.Popup (not served here): the app-wide popup stack. A pushed popup gets
// the application as parent (so it finds the app's resources), appears, and runs its animation; a
// removed one runs its animation back, disappears and is detached.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Events;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new PopupNavigationImpl();

        private class PopupNavigationImpl : IPopupNavigation
        {
            private readonly List<PopupPage> _stack = new List<PopupPage>();

            public event EventHandler<PopupNavigationEventArgs> Pushing;
            public event EventHandler<PopupNavigationEventArgs> Pushed;
            public event EventHandler<PopupNavigationEventArgs> Popping;
            public event EventHandler<PopupNavigationEventArgs> Popped;

            public IReadOnlyList<PopupPage> PopupStack
            {
                get
                {
                    lock (_stack)
                    {
                        return _stack.ToList();
                    }
                }
            }

            /// <summary>
            /// Unlike the library, which hands a pushed page to the platform to be drawn above the
            /// app's pages, this stub creates no platform view: it only records the page on the
            /// stack, parents it to the application and runs its appearing calls and animation.
            /// </summary>
            public async Task PushAsync(PopupPage page, bool animate = true)
            {
                lock (_stack)
                {
                    if (_stack.Contains(page))
                    {
                        throw new InvalidOperationException("The popup page is already on the popup stack.");
                    }

                    _stack.Add(page);
                }

                Pushing?.Invoke(this, new PopupNavigationEventArgs(page, animate));
                page.Parent = Application.Current;
                page.Animation?.Preparing(page.Content, page);
                page.SendAppearing();
                if (animate && page.Animation != null)
                {
                    await page.Animation.Appearing(page.Content, page);
                }

                Pushed?.Invoke(this, new PopupNavigationEventArgs(page, animate));
            }

            public Task PopAsync(bool animate = true)
            {
                var page = PopupStack.LastOrDefault()
                    ?? throw new InvalidOperationException("There is no popup page to pop.");
                return RemovePageAsync(page, animate);
            }

            public async Task PopAllAsync(bool animate = true)
            {
                foreach (var page in PopupStack.Reverse())
                {
                    await RemovePageAsync(page, animate);
                }
            }

            public async Task RemovePageAsync(PopupPage page, bool animate = true)
            {
                lock (_stack)
                {
                    if (!_stack.Remove(page))
                    {
                        throw new InvalidOperationException("The page is not on the popup stack.");
                    }
                }

                Popping?.Invoke(this, new PopupNavigationEventArgs(page, animate));
                if (animate && page.Animation != null)
                {
                    await page.Animation.Disappearing(page.Content, page);
                }

                page.SendDisappearing();
                page.Animation?.Disposing(page.Content, page);
                page.Parent = null;
                Popped?.Invoke(this, new PopupNavigationEventArgs(page, animate));
            }
        }
    }
}
