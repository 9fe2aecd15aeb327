/*
 * Shows a validation title and message passed in on a fresh navigation. It keeps any Data object
 * the caller sent and returns it on close, so the screen below can pick up where it left off.
 */
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Common
{
    /// <summary>
    /// Tells what is missing or wrong in a form; closing hands the caller's data (under Data) back
    /// to the screen below, so it carries on where it was.
    /// </summary>
    public class ValidationErrorPopUpViewModel : BasePopupViewModel
    {
        private string _title;
        private string _message;
        /// <summary>
        /// Held only to be returned, never read here.
        /// </summary>
        private object _data;
        private IAsyncCommand _closeCommand;

        public ValidationErrorPopUpViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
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

        /// <summary>
        /// With no data it closes with null parameters; otherwise the single Data entry carries the
        /// object back. Enabled only while CanNavigate.
        /// </summary>
        public IAsyncCommand CloseCommand => _closeCommand ??= new AsyncCommand(
            () => CloseAsync(_data == null ? null : new NavigationParameters { { NavigationParameterKeys.Data, _data } }),
            () => CanNavigate).ObservesProperty(() => CanNavigate);

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.GetNavigationMode() != NavigationMode.New)
            {
                return;
            }

            Title = parameters.GetValue<string>(NavigationParameterKeys.Title);
            Message = parameters.GetValue<string>(NavigationParameterKeys.Message);
            // Data is optional; only Title and Message are read unconditionally.
            parameters.TryGetValue(NavigationParameterKeys.Data, out _data);
        }
    }
}
