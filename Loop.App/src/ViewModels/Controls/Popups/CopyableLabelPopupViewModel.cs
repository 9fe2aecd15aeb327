/*
 * Keeps the text passed on a new navigation. When the copy command runs, it writes the text to the
 * clipboard through Xamarin.Essentials and then closes the popup.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Xamarin.Essentials;

namespace Loop.App.ViewModels.Controls.Popups
{
    /// <summary>
    /// Offers to copy the text the caller gives (TextToCopy); copying puts it on the clipboard and
    /// closes the popup.
    /// </summary>
    public class CopyableLabelPopupViewModel : BasePopupViewModel
    {
        private string _textToCopy;
        private IAsyncCommand _copyTextAsyncCommand;

        public CopyableLabelPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        /// <summary>
        /// The copy command can run only while CanNavigate holds, and is re-checked when it
        /// changes.
        /// </summary>
        public IAsyncCommand CopyTextAsyncCommand => _copyTextAsyncCommand ??= new AsyncCommand(CopyTextAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Only a new navigation reads the text, so a return to the popup keeps the text
            // already set.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                _textToCopy = parameters.GetValue<string>(NavigationParameterKeys.TextToCopy);
            }
        }

        private async Task CopyTextAsync()
        {
            // The clipboard write is awaited before closing, so the popup closes only after the
            // text is set; if SetTextAsync throws, CloseAsync is not reached.
            await Clipboard.SetTextAsync(_textToCopy);
            await CloseAsync(null);
        }
    }
}
