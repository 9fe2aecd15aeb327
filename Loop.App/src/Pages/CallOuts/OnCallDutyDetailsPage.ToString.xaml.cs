/*
 * Gives the on-call duty details page a readable text form that includes its Id.
 */
using System;
using Loop.App.ViewModels.CallOuts;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.CallOuts
{
    public partial class OnCallDutyDetailsPage : BaseContentPage
    {
        #region Overrides of Object

        /// <summary>
        /// The Id is formatted with its own ToString, so pages with different Ids give different
        /// strings.
        /// </summary>
        public override string ToString() => $"On Call Duty Details Page (UID: {Id})";

        #endregion

    }
}
