namespace Loop.App.Pages.Common.Popups
{
    /// <summary>
    /// Loop.Presentation's error popup (route CommonErrorPopup): the app's error popup page, which
    /// shows the same ErrorPopupViewModel.
    /// </summary>
    public class CommonErrorPopupPage : ErrorPopupPage
    {
    }
}
