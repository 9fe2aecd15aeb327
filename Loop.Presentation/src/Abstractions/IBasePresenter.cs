/*
 * Contract through which a view model drives its presenter: setup, connectivity and state-change
 * callbacks, one setter per layout state, error-type mapping and custom keys.
 */
using Loop.Core.Application.Models.Results;
using Loop.Framework.Core.Navigation;

namespace Loop.Presentation.Abstractions
{
    public interface IBasePresenter : IDestructible
    {
        void Setup(IBaseViewModel vm);
        void ConnectivityChanged();
        void StateChanged();
        void SetDefaultState();
        void SetLoadingState();
        void SetSavingState();
        void SetSuccessState();
        void SetEmptyState();
        void SetErrorState();
        void SetErrorState(ResultErrorType errorType);
        void SetCustomState(string key);
    }
}
