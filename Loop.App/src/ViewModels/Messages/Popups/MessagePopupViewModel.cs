/*
 * Holds the title and message of a messaging popup: OnNavigatedTo copies the Title and Message
 * navigation values into bindable properties, which raise changes through SetProperty.
 */
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Messages.Popups
{
    /// <summary>
    /// A messaging popup that shows the title and message its opener passes.
    /// </summary>
    public abstract class MessagePopupViewModel : BasePopupViewModel
    {
        private string _title;
        private string _message;

        protected MessagePopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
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

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Both are read after the base call, so a subclass that calls this method first has
            // the texts set before its own steps run.
            Title = parameters.GetValue<string>(NavigationParameterKeys.Title);
            Message = parameters.GetValue<string>(NavigationParameterKeys.Message);
        }
    }
}
