/*
 * Code-behind for a XAML page derived from BaseContentPage, whose only behavior here is building
 * the view declared in its XAML markup.
 */
using Loop.App.Globalization;
using Loop.App.Pages.EnrollmentForm;
using Loop.App.Pages.Empty;
using Loop.App.Services.FeatureFlag;
using Loop.Core.Application.Services;
using Loop.Core.Application;
using Loop.Core.Configurations;
using Loop.Core.Enrollment;
using Loop.Core.Globalization;
using Loop.Core.UI;
using Loop.Core.Encounters;
using Loop.Framework.Core;
using Loop.Framework.Core.Logging;
using Loop.Framework.Core.Model;
using Loop.Framework.Core.Persistence;
using Loop.Framework.Core.Services;
using Loop.Framework;
using Loop.Framework.Model;
using Loop.Framework.Persistence;
using Loop.Framework.Services;
using Loop.Presentation;
using Loop.Presentation.Extensions;
using Loop.Presentation.Services;
using Loop.Presentation.Globalization;
using Loop.Presentation.SysCode;
using Loop.Framework.Services.Persistence;
using Loop.Core.Application.Navigation;
using Loop.App.Pages.Popups;
using Loop.Core.Results;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Extensions;

namespace Loop.App.Pages.PayPeriodConfirmation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PersonPayPeriodConfirmationsRosterPage : BaseContentPage
    {
        /// <summary>
        /// Parameterless constructor; it adds no bindings, event handlers or data loading of its
        /// own beyond building the markup.
        /// </summary>
        public PersonPayPeriodConfirmationsRosterPage()
        {
            // Builds the controls declared in the XAML, compiled at build time by the
            // XamlCompilation attribute. Named elements stay null until this runs, so any
            // constructor code that touches them must follow this call.
            InitializeComponent();
        }
    }
}
