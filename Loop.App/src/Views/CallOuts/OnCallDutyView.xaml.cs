/*
 * Displays one on-call duty: setting OnCallDuty copies it into the view model held in
 * BindingContext, loads its icons, and derives the view's location and time flags from it. Address
 * fields are cleared and then filled only as far as the duty's permission flags allow. The view
 * model must therefore be assigned as BindingContext before OnCallDuty is set.
 */
using System;
using System.Collections.Generic;
using Loop.App.ViewModels.CallOuts;
using Loop.App.Views.CustomIcon;
using Loop.Core.Enums;
using Loop.Core.Resources.Components;
using Loop.Core.Resources.Key;
using Loop.Core.Roster.CallOuts;
using Loop.Core.Roster.Models.Location;
using Loop.Core.Roster.Models.CallOuts;
using Loop.Core.Services;
using Loop.Presentation.Bindable;
using Loop.Presentation.Xaml;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.CallOuts
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OnCallDutyView : ContentView
    {
        /// <summary>
        /// The default is null, so the callback below runs only when a non-null or different duty
        /// is assigned.
        /// </summary>
        public static readonly BindableProperty OnCallDutyProperty =
            BindableProperty.Create(nameof(OnCallDuty), typeof(OnCallDuty), typeof(OnCallDutyView), default(OnCallDuty),
            propertyChanged: (d, o, n) =>
            {
                var view = (OnCallDutyView)d;
                var viewData = (OnCallDuty)n;
                // A null or differently typed BindingContext fails here or at the next assignment,
                // so the view model must come first.
                var viewModelData = (OnCallDutyViewModel)view.BindingContext;

                viewModelData.OnCallDuty = viewData;

                // A null duty, a null icon list or an empty one all skip icon loading.
                if (viewData?.DutyIcons?.Count > 0)
                {
                    view.LoadIcons();
                }

                // Comparing with true turns a missing duty into false rather than null.
                view.HasLocation = viewData?.HasLocation == true;
                view.HasWorkTime = viewData?.HasWorkTime == true;
                view.WorkTime = viewData?.WorkTime;
                view.HasRestTime = viewData?.HasRestTime == true;
                view.ResourcingUnit = viewData?.ResourcingUnit;
                view.CanViewFullLocationDetails = viewData?.CanViewFullLocationDetails == true;
                view.CanViewFullAddress = viewData?.CanViewFullAddress == true;
                view.CanViewAddressLines = viewData?.CanViewAddressLines == true;
                // Clearing first keeps a previous duty's address from showing when the new duty
                // grants less, e.g. a full-address duty followed by one without.
                view.LocationName = null;
                view.Address1 = null;
                view.CanViewTownCity = false;
                view.TownCity = null;
                view.CanViewPostCode = false;
                view.PostCode = null;

                // Either permission is enough to show the location name.
                if (viewData?.CanViewAddressLines == true || viewData?.CanViewFullLocationDetails == true)
                {
                    view.LocationName = viewData?.RosterLocationDetails?.LocationName;
                }

                // Town and post code need both full-address permission and their own per-location
                // flag.
                if (viewData?.CanViewFullAddress == true)
                {
                    view.Address1 = viewData?.RosterLocationDetails?.AddressLine1;

                    if (viewData?.RosterLocationDetails?.CanViewTownCity == true)
                    {
                        // Inside this branch the value is always true.
                        view.CanViewTownCity = viewData?.RosterLocationDetails?.CanViewTownCity == true;
                        view.TownCity = viewData?.RosterLocationDetails?.TownCity;
                    }

                    if (viewData?.RosterLocationDetails?.CanViewPostCode == true)
                    {
                        view.CanViewPostCode = viewData?.RosterLocationDetails?.CanViewPostCode == true;
                        view.PostCode = viewData?.RosterLocationDetails?.PostCode;
                    }
                }

                view.HasDutyIcons = viewData?.HasDutyIcons == true;
            });

        public static readonly BindableProperty CallOutsCommandProperty =
            BindableProperty.Create(nameof(CallOutsCommand), typeof(Command), typeof(OnCallDutyView), default(Command));

        /// <summary>
        /// The key stays private, so only this class can set DutyIcons; default(ValueType) is null.
        /// </summary>
        static readonly BindablePropertyKey DutyIconsPropertyKey =
            BindableProperty.CreateReadOnly(nameof(DutyIcons), typeof(List<IconKey>), typeof(OnCallDutyView), default(ValueType));

        public OnCallDuty OnCallDuty
        {
            get => (OnCallDuty)GetValue(OnCallDutyProperty);
            set => SetValue(OnCallDutyProperty, value);
        }

        public List<IconKey> DutyIcons => (List<IconKey>)GetValue(DutyIconsPropertyKey.BindableProperty);

        public OnCallDutyView()
        {
            InitializeComponent();
        }
    }
}
