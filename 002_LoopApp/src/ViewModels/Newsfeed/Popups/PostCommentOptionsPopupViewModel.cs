using System;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Xamarin.Essentials;

namespace Loop.App.ViewModels.Newsfeed.Popups
{
    /// <summary>
    /// Options sheet for one comment: remove and report go back to the comments screen as
    /// SelectedPostCommentOption (a PostOptions member); copying is done here.
    /// </summary>
    public class PostCommentOptionsPopupViewModel : BasePopupViewModel
    {
        private bool _isRemoveAvailable;
        private bool _isReportAvailable;
        private string _textToCopy;
        private IAsyncCommand<string> _selectOptionCommand;

        public PostCommentOptionsPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public bool IsRemoveAvailable
        {
            get => _isRemoveAvailable;
            set => SetProperty(ref _isRemoveAvailable, value);
        }

        public bool IsReportAvailable
        {
            get => _isReportAvailable;
            set => SetProperty(ref _isReportAvailable, value);
        }

        public IAsyncCommand<string> SelectOptionCommand => _selectOptionCommand ??= new AsyncCommand<string>(
            SelectOptionAsync, _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            IsRemoveAvailable = parameters.GetValue<bool>(NavigationParameterKeys.CanRemoveComment);
            IsReportAvailable = parameters.GetValue<bool>(NavigationParameterKeys.CanReportComment);
            _textToCopy = parameters.GetValue<string>(NavigationParameterKeys.TextToCopy);
        }

        private async Task SelectOptionAsync(string optionName)
        {
            if (!Enum.TryParse(optionName, out PostOptions option))
            {
                return;
            }

            if (option == PostOptions.CopyPost)
            {
                await Clipboard.SetTextAsync(_textToCopy ?? string.Empty);
                await CloseAsync(null);
                return;
            }

            await CloseAsync(new NavigationParameters { { NavigationParameterKeys.SelectedPostCommentOption, option } });
        }
    }
}
