/*
 * Popup page code-behind that shares its reasons collection view with its view model. The
 * constructor exposes the XAML-defined list through View, and each binding context implementing
 * ICollectionViewAware gets this page as its container.
 */
using Loop.App.Animations;
using Loop.App.Effects;
using Loop.App.Mvvm;
using Loop.App.Styling;
using Loop.App.ViewModels.CallOuts.Popups;
using Loop.App.Views.Common;
using Rg.Plugins.Popup.Pages;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.CallOuts.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CallOutReasonsPopupPage : BasePopupPage, ICollectionViewContainer
    {
        public CallOutReasonsPopupPage() : base()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates ReasonsCollectionView; earlier, View
            // would be null.
            View = ReasonsCollectionView;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Binding contexts without ICollectionViewAware, including null, are skipped.
            if ((BindingContext as ICollectionViewAware) is ICollectionViewAware collectionViewAware)
            {
                collectionViewAware.CollectionViewContainer = this;
            }
        }

        public CollectionView View { get; set; }
    }
}
