/*
 * Popup page that shows a booked duty's overview; once the XAML is built, its notes container gets
 * an item template so each bound note renders with the duty note template.
 */
using Loop.App.ViewModels.BankDuties.Popups;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Loop.App.Pages.BankDuties.Popups {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookDutyOverviewPopUpPage : BasePopupPage {
        public BookDutyOverviewPopUpPage() {
            // Must run first: it creates the XAML elements, and NotesContainer is unset until
            // then.
            InitializeComponent();
            // The notes show through the note template of the page's other part.
            BindableLayout.SetItemTemplate(NotesContainer, CreateDutyNoteTemplate());
        }

        private void __InitComponentRuntime() {
            // Loading has to come before the lookups, because the named elements exist only
            // afterwards.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(BookDutyOverviewPopUpPage));
            DutyColorUserBoxView = this.FindByName<global::Xamarin.Forms.BoxView>("DutyColorUserBoxView");
            ActivityNameLabel = this.FindByName<global::Xamarin.Forms.Label>("ActivityNameLabel");
            StartEndTimeLabel = this.FindByName<global::Xamarin.Forms.Label>("StartEndTimeLabel");
            NotesContainer = this.FindByName<global::Xamarin.Forms.StackLayout>("NotesContainer");
            BankNotesLabel = this.FindByName<global::Xamarin.Forms.Label>("BankNotesLabel");
        }
    }
}
