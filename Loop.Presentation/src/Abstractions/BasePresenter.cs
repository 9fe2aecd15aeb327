/*
 * Base for presenters that turn data results and connectivity into the bound view model's layout
 * state. BaseViewModel.Setup calls Setup, which keeps the view model and forwards it to the
 * subclass's abstract Setup. From then on, each state setter writes State, and CustomStateKey for
 * custom states, on the stored view model, and the view model's State setter calls back into
 * StateChanged. SetState chooses between the Empty, default and error states for a query result,
 * and SetErrorState maps each error type to either the plain Error state or a custom key.
 */
using System.Collections;
using Loop.Core.Abstractions;
using Loop.Core.Application.Models.Results;
using Loop.Core.Utilities;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Services;

namespace Loop.Presentation.Abstractions
{
    public abstract class BasePresenter : IBasePresenter
    {
        IBaseViewModel _viewModel;

        protected readonly IConnectivityService ConnectivityService;
        protected readonly ILocalizationService LocalizationService;
        protected readonly IDeviceService DeviceService;
        protected readonly IToastService ToastService;

        protected abstract void Setup(IViewModel vm);

        protected BasePresenter(IConnectivityService connectivityService, ILocalizationService localizationService, IDeviceService deviceService, IToastService toastService)
        {
            ConnectivityService = connectivityService;
            LocalizationService = localizationService;
            DeviceService = deviceService;
            ToastService = toastService;
        }

        public void Setup(IBaseViewModel vm)
        {
            _viewModel = vm;
            Setup((IViewModel)vm);
        }

        public virtual void Destroy()
        { }

        public virtual void ConnectivityChanged()
        {
            // Connectivity changes are ignored until Setup has stored a view model.
            if (_viewModel is null)
            {
                return;
            }

            // The update is marshalled to the main thread, and the view model treats the
            // connection as available until this runs.
            DeviceService.InvokeOnMainThread(() =>
            {
                _viewModel.IsInternetConnected = ConnectivityService.IsInternetAvailable;
            });
        }

        public virtual void StateChanged()
        { }

        /// <summary>
        /// Only this setter and the toast in SetState are marshalled to the main thread; the other
        /// setters assign State on the calling thread. Every setter needs Setup to have run first,
        /// because _viewModel is used here without a null check.
        /// </summary>
        public virtual void SetDefaultState()
        {
            DeviceService.InvokeOnMainThread(() =>
            {
                _viewModel.State = LayoutState.None;
            });
        }

        public virtual void SetLoadingState()
        {
            _viewModel.State = LayoutState.Loading;
        }

        public virtual void SetSavingState()
        {
            _viewModel.State = LayoutState.Saving;
        }

        public virtual void SetSuccessState()
        {
            _viewModel.State = LayoutState.Success;
        }

        public virtual void SetEmptyState()
        {
            _viewModel.State = LayoutState.Empty;
        }

        public virtual void SetErrorState()
        {
            _viewModel.State = LayoutState.Error;
        }

        public virtual void SetErrorState(ResultErrorType errorType)
        {
            // Unknown and Exception give the Error state. Network, NotFound and AccessDenied each
            // give Custom with the key of the same name. None and any other value give the default
            // state.
            switch (errorType)
            {
                case ResultErrorType.Unknown:
                case ResultErrorType.Exception:
                    SetErrorState();
                    break;
                case ResultErrorType.Network:
                    SetCustomState(LayoutCustomStateKeys.NetworkError);
                    break;
                case ResultErrorType.NotFound:
                    SetCustomState(LayoutCustomStateKeys.NotFound);
                    break;
                case ResultErrorType.AccessDenied:
                    SetCustomState(LayoutCustomStateKeys.AccessDenied);
                    break;
                case ResultErrorType.None:
                default:
                    SetDefaultState();
                    break;
            }
        }

        public virtual void SetCustomState(string key)
        {
            // State is assigned before the key, so StateChanged first runs before the new key is
            // stored. It runs again when the key assignment sets State to Custom once more.
            _viewModel.State = LayoutState.Custom;
            _viewModel.CustomStateKey = key;
        }

        protected virtual void SetState(IQueryResult<IEnumerable> result, bool initialized)
        {
            // Once initialized, the state is reset to default before the result is checked, so a
            // failure keeps the default state and only shows the translated "UnknownErrorOccured"
            // toast.
            if (initialized)
            {
                SetDefaultState();

                if (!result.IsSuccess)
                {
                    DeviceService.InvokeOnMainThread(() =>
                    {
                        ToastService.OpenToast(LocalizationService.Translate("UnknownErrorOccured"));
                    });

                    return;
                }
            }
            else
            {
                // Worked: a successful result with null or empty data gives Empty, and a result
                // that passes IsSuccessWithValueResult gives default. Anything else goes through
                // SetErrorState, where an ErrorType of None also ends in the default state.
                if (result.IsSuccess && result.Data.IsNullOrEmpty())
                {
                    SetEmptyState();
                    return;
                }

                if (result.IsSuccessWithValueResult)
                {
                    SetDefaultState();
                    return;
                }

                SetErrorState(result.ErrorType);
            }
        }
    }
}
