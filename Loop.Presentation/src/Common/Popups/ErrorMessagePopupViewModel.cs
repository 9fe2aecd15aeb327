/*
 * Shows a title and message taken from the navigation parameters and closes again when
 * CloseCommand runs. Closing disables further navigation and asks the navigator to go back.
 */
using System;
using System.Windows;
using System.Threading.Tasks;

using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Common.Popups
{
    public class ErrorMessagePopupViewModel : BasePopupViewModel, IErrorMessagePopupViewModel
    {
        string _message;

        public ErrorMessagePopupViewModel(ICancellationTokenManager cancellationTokenManager, IErrorMessagePopupPresenter presenter, IErrorMessagePopupNavigator navigator) : base(cancellationTokenManager)
        {
            Presenter = presenter;
            Navigator = navigator;
            Setup(presenter, navigator);

            // The command is created once in the constructor and is always enabled, because it is
            // given no can-execute condition.
            CloseCommand = new Framework.Commands.AsyncCommand(() => Close());
        }

        public IErrorMessagePopupPresenter Presenter { get; }

        public IErrorMessagePopupNavigator Navigator { get; }


        public Framework.Commands.IAsyncCommand CloseCommand { get; }

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }



        async Task Close()
        {
            // CanNavigate is turned off before going back and is not turned on again.
            CanNavigate = false;

            await Navigator.NavigateBack();
        }

        /// <summary>
        /// Title is read under NavigationParameterKeys.Title and Message under the plain "Message"
        /// key, which is how NavigateErrorMessage sends them.
        /// </summary>
        public override void OnNavigatedTo(Framework.Core.Navigation.INavigationParameters parameters)
        {
            Title = parameters.GetValue<string>(NavigationParameterKeys.Title);
            Message = parameters.GetValue<string>("Message");
        }
    }
}
