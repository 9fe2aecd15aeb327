/*
 * Shows the options for one post and returns the user's choice to whoever opened the sheet. Each
 * navigation calls the overridable SetAvailableOptions to set the visibility flags and stores the
 * text to copy. A later selection therefore uses whatever the latest navigation supplied.
 * SelectOptionAsync parses the row's string into a PostOptions value. Copying finishes here; every
 * other option closes the popup under SelectedOptionKey, and a subclass may override that key and
 * the flags it reads.
 */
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
    /// Options sheet for one timeline post. The opener says which options show; copying is done
    /// here, any other choice goes back to the opener as PostActionType.
    /// </summary>
    public class PostOptionsPopupViewModel : BasePopupViewModel
    {
        private bool _isRemoveAvailable;
        private bool _isReportAvailable;
        private bool _isIgnoreAvailable;
        private string _textToCopy;
        private IAsyncCommand<string> _selectOptionCommand;

        public PostOptionsPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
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

        public bool IsIgnoreAvailable
        {
            get => _isIgnoreAvailable;
            set => SetProperty(ref _isIgnoreAvailable, value);
        }

        /// <summary>
        /// Takes the option's name (a PostOptions member), as the sheet's rows pass it.
        /// </summary>
        public IAsyncCommand<string> SelectOptionCommand => _selectOptionCommand ??= new AsyncCommand<string>(
            SelectOptionAsync, _ => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// The key under which the chosen option goes back to the opener.
        /// </summary>
        protected virtual string SelectedOptionKey => NavigationParameterKeys.PostActionType;

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            SetAvailableOptions(parameters);
            _textToCopy = parameters.GetValue<string>(NavigationParameterKeys.TextToCopy);
        }

        /// <summary>
        /// Virtual so a subclass can read other keys. The comment sheet sets only remove and
        /// report, so IsIgnoreAvailable keeps its value there.
        /// </summary>
        protected virtual void SetAvailableOptions(INavigationParameters parameters)
        {
            IsRemoveAvailable = parameters.GetValue<bool>(NavigationParameterKeys.CanRemovePost);
            IsReportAvailable = parameters.GetValue<bool>(NavigationParameterKeys.CanReportPost);
            IsIgnoreAvailable = parameters.GetValue<bool>(NavigationParameterKeys.PageCanBeIgnored);
        }

        private async Task SelectOptionAsync(string optionName)
        {
            // A name that does not parse as a PostOptions member is ignored, and the popup stays
            // open.
            if (!Enum.TryParse(optionName, out PostOptions option))
            {
                return;
            }

            if (option == PostOptions.CopyPost)
            {
                // A null text copies as an empty string. The popup then closes with null
                // parameters, which carry no option for the opener to act on.
                await Clipboard.SetTextAsync(_textToCopy ?? string.Empty);
                await CloseAsync(null);
                return;
            }

            // The option goes back as the enum value, not its name: under PostActionType here, or
            // SelectedPostCommentOption on the comment sheet.
            await CloseAsync(new NavigationParameters { { SelectedOptionKey, option } });
        }
    }
}
