using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NonEffectiveDutyView : ContentView
    {
        public NonEffectiveDutyView()
        {
            InitializeComponent();

            // The expanded part (work time, unit, duration, icon key, notes and the timesheet
            // buttons) is built for the item when the card opens.
            DutyExpander.ContentTemplate = new DataTemplate(new ExpandedContentTemplate { root = this, parentValues = new object[] { DutyExpander, this } }.LoadDataTemplate);
        }

        /// <summary>
        /// The one-pixel separator below the row binds its visibility to this property through the
        /// Self reference.
        /// </summary>
        public bool HasLineSeparator
        {
            get => (bool)GetValue(HasLineSeparatorProperty);
            set => SetValue(HasLineSeparatorProperty, value);
        }

        public static readonly BindableProperty HasLineSeparatorProperty = BindableProperty.Create(nameof(HasLineSeparator), typeof(bool), typeof(NonEffectiveDutyView), defaultValue: true, defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The expanded content; its icon key rows (IconKeyTemplate) and notes (DutyNoteTemplate)
        /// come from the view's own templates.
        /// </summary>
        private sealed partial class ExpandedContentTemplate
        {
            internal NonEffectiveDutyView root;
            internal object[] parentValues;
        }

        private sealed class IconKeyTemplate
        {
            internal NonEffectiveDutyView root;
            internal object[] parentValues;

            internal object LoadDataTemplate() => root.CreateIconKeyTemplate().CreateContent();
        }

        private sealed class DutyNoteTemplate
        {
            internal NonEffectiveDutyView root;
            internal object[] parentValues;

            internal object LoadDataTemplate() => root.CreateDutyNoteTemplate().CreateContent();
        }
    }
}
