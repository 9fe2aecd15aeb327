/*
 * Base for popup view models that turns CanNavigate on at construction, because it otherwise
 * starts false.
 */
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.Presentation.Abstractions
{
    public abstract class BasePopupViewModel : BaseViewModel, IBasePopupViewModel
    {
        protected BasePopupViewModel(ICancellationTokenManager cancellationTokenManager) : base(cancellationTokenManager)
        {
            CanNavigate = true;
        }
    }
}
