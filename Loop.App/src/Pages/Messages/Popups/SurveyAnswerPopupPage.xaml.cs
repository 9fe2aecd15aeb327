/*
 * Popup page whose main layout is limited to 60 percent of the app's main page height each time
 * the layout resizes.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Messages.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SurveyAnswerPopupPage : BasePopupPage
    {
        public SurveyAnswerPopupPage()
        {
            InitializeComponent();
        }

        private void MainStackLayoutSizeChanged(object sender, EventArgs e)
        {
            var height = Application.Current.MainPage.Height;
            // With a main page 800 tall, a layout reaching 600 exceeds 480 and gets HeightRequest
            // 480.
            if (MainStackLayout.Height > height * 0.6)
                MainStackLayout.HeightRequest = height * 0.6;
        }
    }
}
