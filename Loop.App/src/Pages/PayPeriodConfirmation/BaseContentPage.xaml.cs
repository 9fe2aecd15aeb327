/*
 * Defines a page compiled from XAML on top of BaseContentPage, whose only code of its own gives
 * the base page its containerLayout grid through an overridden property.
 */
using Loop.App.Extensions;
using Loop.App.ViewModels;
using Loop.App.ViewModels.Base;
using Loop.Core.Contracts;
using Loop.Core.Presentation.Common.Requests;
using Loop.Core.Utilities;
using Loop.Framework.Contracts;
using Loop.Framework.Contracts.Application.CommonFeatures.Commands;
using Loop.Framework.Contracts.Application.CommonFeatures.Queries;
using Loop.Framework.Contracts.Pages;
using Loop.Framework.Core.Application.CommonFeatures;
using Loop.Presentation.Contracts;
using Loop.Presentation.Contracts.Close;
using Loop.Presentation.Contracts.Navigation;
using Loop.Presentation.Contracts.SyncInfo;
using Loop.Presentation.EventArgs;
using Loop.Presentation.Requests;
using Loop.Presentation.ViewModel.Base;
using MediatR;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Polly;
using Polly.Retry;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.PayPeriodConfirmation;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PersonPayPeriodConfirmationPage : BaseContentPage
{
    #region Public Methods

    /// <summary>
    /// Expression-bodied, so it stores nothing itself: each read returns whatever containerLayout
    /// holds at that moment, and a read made before containerLayout is assigned gets that
    /// unassigned value.
    /// </summary>
    protected override Grid ContainerLayoutProperty => containerLayout;

    #endregion Public Methods
}
