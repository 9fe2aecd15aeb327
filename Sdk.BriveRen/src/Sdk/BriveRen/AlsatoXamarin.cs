using System.Collections.Generic;
using System.Linq;
using Sdk.BriveRen.Sdk.Xamarin;
using Xamarin.Forms;

namespace Sdk.BriveRen
{
    /// <summary>
    /// The Forms bridge handed to the native SDK as "xamarinBridge": the native side asks it which
    /// screen is showing and whether it is a flyout page, and registers drawer listeners with it.
    /// </summary>
    internal sealed class AlsatoXamarin : Java.Lang.Object, IXamarinBridge
    {
        private readonly AlsatoXamarinInternal _internal;

        internal AlsatoXamarin(AlsatoXamarinInternal alsatoXamarinInternal)
        {
            _internal = alsatoXamarinInternal;
        }

        public bool IsFlyoutPage => _internal.IsFlyoutPage;

        public string ScreenId => _internal.ScreenId;

        public void AddFlyoutListener(XamarinFlyoutPageListener listener) => _internal.AddFlyoutListener(listener);

        public void OnLayoutChanged() => _internal.OnLayoutChanged();
    }

    /// <summary>
    /// The Forms side of the bridge: finds the page on top of the current application and tells the
    /// registered listeners when the flyout page's drawer opens or closes.
    /// </summary>
    internal sealed class AlsatoXamarinInternal
    {
        private readonly List<XamarinFlyoutPageListener> _flyoutListeners = new List<XamarinFlyoutPageListener>();
        private FlyoutPage _flyoutPage;

        internal bool IsFlyoutPage => RootPage is FlyoutPage;

        internal string ScreenId
        {
            get
            {
                var page = RootPage?.GetCurrentContentPage();
                return page == null ? null : page.GetType().FullName;
            }
        }

        /// <summary>The top modal page, else the main page.</summary>
        private static Page RootPage
        {
            get
            {
                var application = Application.Current;
                return application?.NavigationProxy.ModalStack.LastOrDefault() ?? application?.MainPage;
            }
        }

        internal void AddFlyoutListener(XamarinFlyoutPageListener listener)
        {
            _flyoutListeners.Add(listener);
            OnLayoutChanged();
        }

        internal void OnLayoutChanged()
        {
            var flyoutPage = RootPage as FlyoutPage;
            if (flyoutPage == _flyoutPage)
            {
                return;
            }

            if (_flyoutPage != null)
            {
                _flyoutPage.IsPresentedChanged -= OnIsPresentedChanged;
            }

            _flyoutPage = flyoutPage;
            if (_flyoutPage != null)
            {
                _flyoutPage.IsPresentedChanged += OnIsPresentedChanged;
            }
        }

        private void OnIsPresentedChanged(object sender, System.EventArgs e)
        {
            foreach (var listener in _flyoutListeners.ToList())
            {
                if (_flyoutPage.IsPresented)
                {
                    listener.OnDrawerOpen();
                }
                else
                {
                    listener.OnDrawerClosed();
                }
            }
        }
    }
}
