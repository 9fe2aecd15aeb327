using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Location;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Loop.Core.Roster.Models.Duties;

namespace Loop.App.Views.Leave
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AffectedDutyView : ContentView
	{
		public static readonly BindableProperty HasLineSeparatorProperty = BindableProperty.Create("HasLineSeparator",
			typeof(bool), typeof(AffectedDutyView), true, BindingMode.OneWay, null, null, null, null);

		public AffectedDutyView()
		{
			InitializeComponent();

			ActivityFullNameStrike.SetBinding(IsVisibleProperty, "IsCancelledByUser");

			DutyIconsContainer.SetBinding(BindableLayout.ItemsSourceProperty, "DutyIcons");
			DutyIconsContainer.SetBinding(IsVisibleProperty, "HasDutyIcons");
			// Passing a factory rather than a view gives each icon its own Label, since one Label
			// instance cannot sit in several parents.
			BindableLayout.SetItemTemplate(DutyIconsContainer, new DataTemplate(CreateDutyIconLabel));

			// With no converter, the MultiBinding needs StringFormat to produce text; start 09:00
			// and end 17:30 show as "09:00 - 17:30".
			StartEndTimeLabel.SetBinding(Label.TextProperty, new MultiBinding
			{
				Bindings =
				{
					new Binding("StartTime"),
					new Binding("EndTime")
				},
				StringFormat = "{0} - {1}"
			});

			LocationStack.SetBinding(IsVisibleProperty, "HasLocation");
			LocationName.SetBinding(Label.TextProperty, "RosterLocationDetails.LocationName");
			SiteName.SetBinding(IsVisibleProperty, "RosterLocationDetails.HasSite");
			SiteName.SetBinding(Label.TextProperty, "RosterLocationDetails.Site");

			ExtraInformation1Label.SetBinding(IsVisibleProperty, "HasBankBookingReference");
			ExtraInformation1Label.SetBinding(Label.TextProperty, "RefNumber");

			ExtraInformationDutyCostLabel.SetBinding(IsVisibleProperty, "HasTotalDutyCost");
		}

		private static object CreateDutyIconLabel()
		{
			var label = new Label();
			// A dynamic resource keeps the icon style in step if DutyIconStyle is replaced at
			// runtime.
			label.SetDynamicResource(StyleProperty, "DutyIconStyle");
			label.SetBinding(Label.TextProperty, "Icon");
			return label;
		}
	}
}
