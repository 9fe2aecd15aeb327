using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.Dto.Enum;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.UserProfile
{
    /// <summary>
    /// Edits one field of the profile (EditField, with its value under Data). Saving hands the
    /// field and its new value back to the screen that opened it; cancelling leaves it as it was.
    /// A bio is limited to BioMaxLength characters, and the characters left are shown.
    /// </summary>
    public class EditFieldViewModel : BaseViewModel
    {
        public const int BioMaxLength = 500;

        private FieldType _fieldType;
        private string _fieldTitle;
        private string _fieldValue;
        private IAsyncCommand _saveCommand;

        public EditFieldViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
        }

        public string FieldTitle
        {
            get => _fieldTitle;
            set => SetProperty(ref _fieldTitle, value);
        }

        public string FieldValue
        {
            get => _fieldValue;
            set
            {
                if (_fieldType == FieldType.Bio && value?.Length > BioMaxLength)
                {
                    value = value.Substring(0, BioMaxLength);
                }

                if (SetProperty(ref _fieldValue, value))
                {
                    RaisePropertyChanged(nameof(CharsLeft));
                }
            }
        }

        public string PlaceholderText => LocalizationService.Translate(_fieldType + "Placeholder");

        public bool IsPassword => _fieldType == FieldType.Password;

        /// <summary>
        /// The characters a bio may still take; null for the other fields.
        /// </summary>
        public int? CharsLeft => _fieldType == FieldType.Bio ? BioMaxLength - (FieldValue?.Length ?? 0) : (int?)null;

        public IAsyncCommand SaveCommand => _saveCommand ??= new AsyncCommand(SaveAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.GetNavigationMode() != NavigationMode.New)
            {
                return;
            }

            _fieldType = parameters.GetValue<FieldType>(NavigationParameterKeys.EditField);
            FieldTitle = LocalizationService.Translate(_fieldType.ToString());
            FieldValue = parameters.GetValue<string>(NavigationParameterKeys.Data);
            RaisePropertyChanged(nameof(PlaceholderText));
            RaisePropertyChanged(nameof(IsPassword));
        }

        private Task SaveAsync()
        {
            return NavigateBackAsync(new NavigationParameters
            {
                { NavigationParameterKeys.EditField, _fieldType },
                { NavigationParameterKeys.Data, FieldValue?.Trim() ?? string.Empty }
            });
        }
    }
}
