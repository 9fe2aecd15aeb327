/*
 * A general yes-or-no popup: Initialize shows the Title and Message passed in, and confirming
 * closes it with Confirmed set to true.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.CallOuts.Popups
{
    /// <summary>
    /// Asks yes or no to the question given; yes hands back Confirmed.
    /// </summary>
    public class EditCallOutConfirmationPopupViewModel : BasePopupViewModel, IInitialize
    {
        private string _title;
        private string _message;

        public EditCallOutConfirmationPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        public void Initialize(INavigationParameters parameters)
        {
            // Both texts are shown as received, with no translation, so the caller has to pass
            // text that is already localised.
            Title = parameters.GetValue<string>(NavigationParameterKeys.Title);
            Message = parameters.GetValue<string>(NavigationParameterKeys.Message);
        }

        /// <summary>
        /// Only the Confirmed flag is returned; the parameters given to this method are not passed
        /// on.
        /// </summary>
        protected override Task ConfirmAsync(INavigationParameters navigationParameters) =>
            CloseAsync(new NavigationParameters { { NavigationParameterKeys.Confirmed, true } });
    }
}
