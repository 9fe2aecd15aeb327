/*
 * Popup page that exposes its years collection view through View and passes itself to any
 * ICollectionViewAware binding context, so the view model can reach that view.
 */
using System.Runtime.CompilerServices;
using Loop.App.Animations;
using Loop.App.Mvvm;
using Loop.App.ViewModels.Roster.Popups;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Roster.Popups;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SelectRosterYearPopupPage : BasePopupPage, ICollectionViewContainer
{
    public SelectRosterYearPopupPage()
    {
        InitializeComponent();

        // Must follow InitializeComponent, because the XAML load creates YearsCollectionView.
        View = YearsCollectionView;
    }

    public CollectionView View { get; set; }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();

        // Runs on every binding context change, so each newly assigned aware view model receives
        // this container.
        if (BindingContext is ICollectionViewAware viewAware)
            viewAware.CollectionViewContainer = this;
    }
}
