/*
 * A bindable view that shows the selected team filter's description in a label and hides a
 * collapse mark while the label has focus.
 */
using Loop.Core.Roster.Models.Team;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Roster.Calendar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TeamFilterPickerView : ContentView
    {
        public TeamFilterPickerView()
        {
            InitializeComponent();
        }

        public TeamRosterFilterItem SelectedOption
        {
            get => (TeamRosterFilterItem)GetValue(SelectedOptionProperty);
            set => SetValue(SelectedOptionProperty, value);
        }

        /// <summary>
        /// Binds two-way by default, so a selection made in the view flows back to the bound
        /// source; each change runs the callback below.
        /// </summary>
        public static readonly BindableProperty SelectedOptionProperty = BindableProperty.Create(
            propertyName: nameof(SelectedOption),
            returnType: typeof(TeamRosterFilterItem),
            declaringType: typeof(TeamFilterPickerView),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: OnSelectedOptionPropertyChanged);

        private static void OnSelectedOptionPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // Setting the property to null fails this match, so the label keeps the previous
            // description instead of being cleared.
            if ((bindable as TeamFilterPickerView) is TeamFilterPickerView this_ &&
                    (newvalue as TeamRosterFilterItem) is TeamRosterFilterItem newItem)
            {
                this_.FilterLabel.Text = newItem.Description;
            }
        }

        private void Label_Focused(object sender, FocusEventArgs e)
        {
            this.CollapseMark.IsVisible = false;
        }

        /// <summary>
        /// Restores the mark hidden on focus.
        /// </summary>
        private void Label_Unfocused(object sender, FocusEventArgs e)
        {
            this.CollapseMark.IsVisible = true;
        }
    }
}
