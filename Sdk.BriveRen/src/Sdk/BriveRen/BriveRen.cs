using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Java.Lang;
using Java.Util;
using Xamarin.Forms;
using AApplication = Android.App.Application;

using NativeAlsato = Sdk.BriveRen.NativeAlsato;

namespace Sdk.BriveRen
{
    public static class Alsato
    {
        private static AlsatoXamarinInternal alsatoXamarinInternal;
        private static AlsatoXamarin alsatoXamarin;

        private static string FormsVersion;

        public static string DeviceId => NativeAlsato.DeviceId;
        public static string VisitorId => NativeAlsato.VisitorId;
        public static string AccountId => NativeAlsato.AccountId;

        public static void SetVisitorData(Dictionary<string, object> visitorData)
        {
            var nativeOptions = DictionaryHelper.ConvertToNativeDictionary(visitorData);
            // A null conversion result skips the native call entirely, unlike StartSession and
            // Track, which pass it through.
            if (nativeOptions != null)
            {
                NativeAlsato.SetVisitorData(nativeOptions);
            }
        }

        public static void SetAccountData(Dictionary<string, object> accountData)
        {
            var nativeOptions = DictionaryHelper.ConvertToNativeDictionary(accountData);
            if (nativeOptions != null)
            {
                NativeAlsato.SetAccountData(nativeOptions);
            }
        }
        /// <summary>
        /// A null options argument is replaced by a default Build, which also creates the bridge
        /// that ScreenContentChanged needs.
        /// </summary>
        public static void Setup(string appKey, AlsatoOptions options = null, IAlsatoPhasesCallbackInterface alsatoPhasesCallback = null)
        {
            if (options == null)
            {
                var builder = new AlsatoOptions.Builder();
                options = builder.Build();
            }
            NativeAlsato.Setup(AApplication.Context, appKey, options.nativeOptions, alsatoPhasesCallback);
        }

        public static void StartSession(string visitorId, string accountId, Dictionary<string, object> visitorData = null, Dictionary<string, object> accountData = null)
        {
            var accountOptions = DictionaryHelper.ConvertToNativeDictionary(accountData);
            var visitorOptions = DictionaryHelper.ConvertToNativeDictionary(visitorData);
            NativeAlsato.StartSession(visitorId, accountId, visitorOptions, accountOptions);
        }

        public static void EndSession()
        {
            NativeAlsato.EndSession();
        }

        public static void SetDebugMode(bool isDebugModeEnabled)
        {
            // The managed logger flag is set before the native call, so managed logging follows
            // the flag even if the native call fails.
            AlsatoLogger.Enable = isDebugModeEnabled;
            NativeAlsato.SetDebugMode(isDebugModeEnabled);
        }

        public static void Track(string eventName, Dictionary<string, object> properties)
        {
            var nativeProperties = DictionaryHelper.ConvertToNativeDictionary(properties);
            NativeAlsato.Track(eventName, nativeProperties);
        }

        public static void SendClickAnalytic(Android.Views.View view)
        {
            NativeAlsato.SendClickAnalytic(view);
        }

        public static void PauseGuides(bool dismissGuides)
        {
            NativeAlsato.PauseGuides(dismissGuides);
        }

        public static void ResumeGuides()
        {
            NativeAlsato.ResumeGuides();
        }

        public static void DismissVisibleGuides()
        {
            NativeAlsato.DismissVisibleGuides();
        }

        public static void ScreenContentChanged()
        {
            // The Forms-side layout hook runs first, and the native notification is sent even when
            // the bridge was never created.
            if (alsatoXamarin != null)
            {
                alsatoXamarin.OnLayoutChanged();
            }
            else
            {
                AlsatoLogger.Warn($"{nameof(AlsatoXamarin)} is not set");
            }

            NativeAlsato.ScreenContentChanged();
        }

        private static string GetFormsVersion()
        {
            // If not evaluated
            if (FormsVersion == null)
            {
                // The fallback is assigned before the try, so any exception below still leaves
                // "5.0.0" cached and the method never returns null.
                FormsVersion = "5.0.0"; // set to minimal version support (5.0.0.0) as a fallback
                try
                {
                    // Application here is Xamarin.Forms.Application, because the Android one is
                    // aliased as AApplication, so this reads the Forms assembly's version.
                    var assembly = typeof(Application).GetTypeInfo().Assembly;
                    var infoVersionAttribute = assembly
                        .GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false);
                    if (infoVersionAttribute.Any())
                    {
                        var version = ((AssemblyInformationalVersionAttribute)infoVersionAttribute[0]).InformationalVersion;
                        // Drops build metadata after '+', e.g. "5.0.0.2515+abc" becomes
                        // "5.0.0.2515". Split always returns at least one element.
                        var splitInfo = version.Split('+');
                        if (splitInfo.Any())
                        {
                            FormsVersion = splitInfo[0];
                        }
                    }
                }
                catch (System.Exception e)
                {
                    AlsatoLogger.Warn($"Failed to extract XamarinForms version: {e}");
                }
            }

            return FormsVersion;
        }

        public class AlsatoOptions
        {
            internal NativeAlsato.AlsatoOptions nativeOptions;

            #region AlsatoOptions.Builder Public API
            public class Builder
            {
                internal NativeAlsato.AlsatoOptions.Builder nativeBuilder;

                internal Dictionary<string, Java.Lang.Object> AdditionalOptions { get; set; } = new Dictionary<string, Java.Lang.Object>();

                public Builder()
                {
                    nativeBuilder = new NativeAlsato.AlsatoOptions.Builder();
                }

                /// <summary>
                /// Each Build replaces the static bridge pair, and ScreenContentChanged only
                /// reaches the layout hook once some Build has run. Add throws ArgumentException if
                /// a key is already present, so building the same builder twice, or passing
                /// "framework", "frameworkVersion" or "xamarinBridge" through SetAdditionalOptions
                /// first, makes Build throw.
                /// </summary>
                public AlsatoOptions Build()
                {
                    Alsato.alsatoXamarinInternal = new AlsatoXamarinInternal();
                    Alsato.alsatoXamarin = new AlsatoXamarin(Alsato.alsatoXamarinInternal);
                    AdditionalOptions.Add("framework", NativeAlsato.AlsatoOptions.Framework.XamarinForms);
                    AdditionalOptions.Add("frameworkVersion", GetFormsVersion());
                    // The bridge created above is what goes to the native side, so the fields must
                    // be assigned before this line.
                    AdditionalOptions.Add("xamarinBridge", alsatoXamarin);
                    nativeBuilder.SetAdditionalOptions(AdditionalOptions);
                    var nativeOptions = nativeBuilder.Build();
                    return new AlsatoOptions(nativeOptions);
                }

                public Builder SetEnvironmentName(string environment)
                {
                    nativeBuilder.SetEnvironmentName(environment);
                    return this;
                }

                public Builder DisableAnalytics(bool disableAnalytics)
                {
                    // The indexer overwrites, so the last value set for a key wins, including one
                    // set through SetAdditionalOptions.
                    AdditionalOptions["disableAnalytics"] = disableAnalytics;
                    return this;
                }
                public Builder SetAdditionalOptions(Dictionary<string, Java.Lang.Object> additionalOptions)
                {
                    // A null dictionary throws here, and existing keys are overwritten rather than
                    // rejected.
                    foreach (var kvp in additionalOptions)
                    {
                        AdditionalOptions[kvp.Key] = kvp.Value;
                    }

                    return this;
                }

                public Builder SetEnableAutoSessionEndDetection(bool enableAutoSessionEndDetection)
                {
                    nativeBuilder.SetEnableAutoSessionEndDetection(enableAutoSessionEndDetection);
                    return this;
                }

                public Builder SetExcludeHiddenElementsWhileScanning(bool shouldExclude)
                {
                    nativeBuilder.SetExcludeHiddenElementsWhileScanning(shouldExclude);
                    return this;
                }

            }
            #endregion

            AlsatoOptions(NativeAlsato.AlsatoOptions options)
            {
                nativeOptions = options;
            }
        }
    }

    internal static class PageExtensions
    {
        /// <summary>
        /// Attempts to find the current visible ContentPage
        /// currentPage can return null for navigationView, 
        /// rootPane may not housed the current visible ContentPage
        /// primaryMasterDetail and modalStack are needed for multiple scenarios
        /// Remember can be called from come from 
        /// [code]
        /// App.Current.MainPage.Navigation.CurrentStack[cur]
        /// App.Current.MainPage[as NavigationPage].Navigation.CurrentStack[cur].CurrentPage
        /// [/code]
        /// </summary>
        /// <param name="page"></param>
        internal static TemplatedPage GetCurrentContentPage(this Page page)
        {
            // Order matters: ContentPage derives from TemplatedPage and must be tested first, and
            // the specific containers come before the generic IPageContainer fallback. A null page
            // fails every test and throws at GetType.
            if (page is NavigationPage navigation)
                return GetCurrentContentPage(navigation);

            if (page is TabbedPage tabbed)
                return GetCurrentContentPage(tabbed);

            if (page is FlyoutPage flyout)
                return GetCurrentContentPage(flyout);

            if (page is CarouselPage carousel)
                return GetCurrentContentPage(carousel);

            if (page is ContentPage contentPage)
                return GetCurrentContentPage(contentPage);

            if (page is TemplatedPage templatedPage)
                return GetCurrentContentPage(templatedPage);

            if (page is Shell shell)
                return GetCurrentContentPage(shell);

            if (page is IPageContainer<Page> container)
                return container.CurrentPage.GetCurrentContentPage();

            var typeName = page.GetType().ToString();
            AlsatoLogger.Error("Current page of type " + typeName + " is unidentified");
            return null;
        }

        /// <summary>
        /// Finds the current content page nested in a NavigationPage either pushed modally or pushed normally
        /// Will search for content page in order of modal stack, main stack then rootPage
        /// </summary>
        /// <param name="navigation"></param>
        /// <returns></returns>
        private static ContentPage GetCurrentContentPage(this NavigationPage navigation)
        {
            TemplatedPage modal = null;
            TemplatedPage main = null;

            var lastModal = navigation.Navigation.ModalStack.LastOrDefault();
            var lastMain = navigation.Navigation.NavigationStack.LastOrDefault();

            // Skipping the NavigationPage itself avoids recursing into the same page forever.
            if (lastModal != null && lastModal != navigation)
            {
                modal = lastModal.GetCurrentContentPage();
            }

            if (lastMain != null && lastMain != navigation)
            {
                main = lastMain.GetCurrentContentPage();
            }

            TemplatedPage root = null;
            // RootPage is used only as a last fallback, after the modal and main stack tops.
            if (navigation.RootPage != navigation)
            {
                root = navigation.RootPage.GetCurrentContentPage();
            }


            // All three arguments are TemplatedPage, so the TemplatedPage overload is chosen.
            // Priority is modal, then main, then root, and a non-ContentPage result counts as
            // nothing.
            return GetCurrentContentPage(main, modal, root);
        }

        /// <summary>
        /// Attempts to grab the current content page in multiple different NavigationPage scenarios
        /// This is executed only after the page has gone through GetCurrentContentPage(this Page)
        /// It will only resort to using the private GetCurrentContentPage(Page, Page, Page) if a better method is available
        /// Moving navigation specific queries here keeps GetCurrentContentPage(Page, Page, Page) more generic for other use cases
        /// </summary>
        /// <returns></returns>
        private static ContentPage GetCurrentContentPage(TemplatedPage mainStack, TemplatedPage modalStack, TemplatedPage rootPage)
        {
            if (modalStack != null)
            {
                if (modalStack is ContentPage c)
                    return c;
            }

            if (mainStack != null)
            {
                if (mainStack is ContentPage c)
                    return c;
            }

            if (rootPage != null)
            {
                if (rootPage is ContentPage c)
                    return c;
            }

            return null;
        }

        /// <summary>
        /// Attempts to grab the current content page in multiple different NavigationPage scenarios
        /// This is executed only after the page has gone through GetCurrentContentPage(this Page)
        /// It will only resort to using the private GetCurrentContentPage(Page, Page, Page) if a better method is available
        /// Moving navigation specific queries here keeps GetCurrentContentPage(Page, Page, Page) more generic for other use cases
        /// </summary>
        /// <returns></returns>
        private static Page GetCurrentContentPage(Page mainStack, Page modalStack, Page rootPage)
        {

            if (modalStack != null)
            {
                if (modalStack is ContentPage c)
                    return c;
            }

            if (mainStack != null)
            {
                if (mainStack is ContentPage c)
                    return c;
            }

            if (rootPage != null)
            {
                if (rootPage is ContentPage c)
                    return c;
            }

            return null;
        }

        private static TemplatedPage GetCurrentContentPage(this FlyoutPage flyout)
        {
            bool showingMenu = flyout.IsPresented;
            // While the menu is presented, the Flyout page is returned as is, without searching
            // inside it, and it is null if it isn't a TemplatedPage.
            return showingMenu ? flyout.Flyout as TemplatedPage : flyout.Detail?.GetCurrentContentPage();
        }

        private static ContentPage GetCurrentContentPage(this TabbedPage tabbed)
        {
            // The selected tab is searched, so a tab that holds a NavigationPage yields its content page.
            return tabbed.CurrentPage?.GetCurrentContentPage() as ContentPage;
        }

        private static TemplatedPage GetCurrentContentPage(this Shell shell)
        {
            Page modal = null;
            Page main = null;

            // CurrentPage acts as the root fallback when both stacks are empty or Navigation is
            // null.
            Page current = shell.CurrentPage;

            //While Navigation is null after installation or restart, Navigation becomes available as soon as the first page is executed.
            //This is fine because Alsato only fires when a screen changed.
            if (shell.Navigation != null)
            {
                main = shell.Navigation.NavigationStack.LastOrDefault();
                modal = shell.Navigation.ModalStack.LastOrDefault();
            }

            // Stack tops are used without recursion, so only a page that is itself a ContentPage
            // is returned.
            var content = GetCurrentContentPage(main, modal, current);

            if (content is ContentPage c)
                return c;

            return null;
        }

        //Duplicated all methods as both TemplatedPage and ContentPage have 
        //their own View definition. Decided to duplicate all methods so
        //the true calling page is never changed
        #region TemplatedPage Extractors

        private static TemplatedPage GetCurrentContentPage(this TemplatedPage templatedPage)
        {
            return templatedPage;
        }
        #endregion

        #region ContentPage Extractors
        private static ContentPage GetCurrentContentPage(this ContentPage contentPage)
        {
            return contentPage;
        }

        private static ContentPage GetCurrentContentPage(this CarouselPage carousel)
        {
            // CarouselPage children are typed as ContentPage, so no cast is needed.
            return carousel.CurrentPage;
        }

        #endregion
    }
}
