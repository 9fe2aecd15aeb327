/*
 * Code-behind for a Xamarin.Forms view that, each time its binding context becomes an ICustomer,
 * copies the customer's name into the Initials control and the display-name label.
 */
using Loop.App.Views.Users;
using Loop.Core.Customers;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Organisations
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrganisationSummaryView
    {
        public OrganisationSummaryView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Any other binding context, including null, skips this block, so both controls keep
            // showing the previous customer's name.
            if (BindingContext is ICustomer customer)
            {
                Initials.FullName = customer.Name;
                // Only set the text. Otherwise we cause the entire view to be remeasured every time.
                if (string.IsNullOrWhiteSpace(DisplayNameLabel.Text) || !DisplayNameLabel.Text.Equals(customer.Name)) DisplayNameLabel.Text = customer.Name;
            }

        }
    }
}
