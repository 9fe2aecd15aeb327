/*
 * Derives display text and show/hide flags for an affected-duty view from DutyDetails and
 * ViewDetails, and builds the spans for its duty time ranges. Each property is computed on every
 * read and holds no state of its own. Every member reaches both sources through null-conditional
 * access, so a missing DutyDetails or ViewDetails makes most flags false rather than throwing. The
 * two builder methods pick a HeaderMode from the work and rest flags and pass the duty to
 * DutyTimeRangeBuilder.BuildRange.
 */
using System;
using System.Collections.Generic;
using Loop.Core.Roster.Models.Duties;
using Loop.Framework.Constants;
using Xamarin.Forms;

namespace Loop.App.Views.Leave
{
    public partial class AffectedDutyView : ContentView
    {
        #region Public Properties

        #region Titles

        #region OwningUnit

        /// <summary>
        /// True only when the duty has no DutyLocationDetails and IsOwningUnitIn is false; a null
        /// DutyDetails counts as having no location details.
        /// </summary>
        public bool IsOwningUnitLocationVisible =>
            this.DutyDetails?.DutyLocationDetails == null && !this.IsOwningUnitIn;
         

        /// <summary>
        /// A missing ViewDetails is treated as the primary role, so the title falls back to
        /// "Loanees".
        /// </summary>
        public string UnitTitle => (this.ViewDetails?.IsPrimaryRole ?? true)
            ? "Loanees"
            : "Owner";
        #endregion OwningUnit

        #endregion Titles

        #region Visibility

        #region Times
        
        /// <summary>
        /// Both the text and the flag are needed: a WorkTime string with HasWorkTime false, or null
        /// DutyDetails, stays hidden.
        /// </summary>
        public bool IsStartTimeVisible => !string.IsNullOrWhiteSpace(this.DutyDetails?.WorkTime)
                                       && this.DutyDetails?.HasWorkTime == true;

        public bool IsEndTimeVisible => !string.IsNullOrWhiteSpace(this.DutyDetails?.RestTime)
                                     && this.DutyDetails?.HasRestTime == true;
        #endregion Times

        #region Unit

        /// <summary>
        /// BlankActivity must be exactly false; a null DutyDetails gives null, which fails the
        /// comparison.
        /// </summary>
        public bool IsUnitVisible => !string.IsNullOrWhiteSpace(this.DutyDetails?.ActivityCode)
                                  && !string.IsNullOrWhiteSpace(this.DutyDetails?.OwningUnitShortName)
                                  && this.DutyDetails?.BlankActivity == false;

        /// <summary>
        /// Because of how the lifted operators combine, the IsCancelled clause holds only when
        /// IsCancelled is false; a null DutyDetails yields null, which is not true. Owning and
        /// assignment unit are exclusive through !IsAssignmentUnit.
        /// </summary>
        public bool IsOwningUnit => (this.ViewDetails?.IsPrimaryRole == true)
                                 && !this.IsAssignmentUnit
                                 && !this.DutyDetails?.IsCancelled == true
                                 && this.DutyDetails?.HasBeenCancelled == false;

        public bool IsAssignmentUnit => (this.ViewDetails?.IsPrimaryRole == true)
                                    && this.IsAssignmentUnitVisible
                                    && !this.DutyDetails?.IsCancelled == true
                                    && this.DutyDetails?.HasBeenCancelled == false;

        public bool IsAssignmentUnitVisible => !string.IsNullOrWhiteSpace(this.DutyDetails?.AssignmentUnit);

        /// <summary>
        /// DutyDetails.IsCancelled is read without a null check, but it is only reached when
        /// OwningUnit is non-blank, which needs a non-null DutyDetails.
        /// </summary>
        public bool IsCancelledUnitVisible => !string.IsNullOrWhiteSpace(this.DutyDetails?.OwningUnit)
                                           && this.DutyDetails.IsCancelled;

        #endregion Unit

        #region Cancellation

        public bool IsCancelledOnVisible => !string.IsNullOrWhiteSpace(this.DutyDetails?.CancelledOn)
                                         && this.DutyDetails?.IsCancelled == true;

        public bool IsCancelledLeadTimeVisible => !string.IsNullOrWhiteSpace(this.DutyDetails?.CancelledLeadTime)
                                               && this.DutyDetails?.IsCancelled == true;

        /// <summary>
        /// Comparisons with false fail on null, so with ViewDetails null only a cancelled flag can
        /// open the group. Example: a primary role with IsDutyInHindsight true and no cancellation
        /// hides the row even if a reason exists.
        /// </summary>
        public bool IsCancelReasonRowVisible => (this.ViewDetails?.IsPrimaryRole == false
                                              || this.ViewDetails?.IsDutyInHindsight == false
                                              || this.DutyDetails?.IsCancelled == true
                                              || this.DutyDetails?.HasBeenCancelled == true)
                                             && this.IsCancelReasonVisible;

        public bool IsCancelReasonVisible => !string.IsNullOrWhiteSpace(this.DutyDetails?.CancelReason);

        #endregion Cancellation

        #region Cost

        /// <summary>
        /// Shows "Total Cost:" only when both the duty and the viewer allow total cost; otherwise
        /// the label reads as an estimate.
        /// </summary>
        public string DutyCostLabel => this.HasTotalCostPermissions
            ? "Total Cost:"
            : "Est. Cost:";

        public bool HasTotalCostPermissions => this.DutyDetails?.HasTotalDutyCost == true
                                               && this.ViewDetails?.HasTotalDutyCostPermissions == true;

        public bool IsCostVisible => this.HasTotalCostPermissions
                                     || this.IsEstimatedCostVisible;

        /// <summary>
        /// Excluding HasTotalCostPermissions makes this and the total-cost case exclusive, so
        /// IsCostVisible is true for at most one kind of cost.
        /// </summary>
        public bool IsEstimatedCostVisible => !string.IsNullOrWhiteSpace(this.DutyDetails?.TotalDutyCost)
                                              && this.DutyDetails?.HasTotalDutyCost == true
                                              && !this.HasTotalCostPermissions;
        #endregion Cost

        #region Location

        #region Details

        /// <summary>
        /// Each location detail needs CanViewFullLocationDetails true; the postcode and town checks
        /// also require a location name, not just the postcode or town permission.
        /// </summary>
        public bool IsPostCodeVisible => this.DutyDetails?.CanViewFullLocationDetails == true
                                         && !string.IsNullOrWhiteSpace(this.DutyDetails?.RosterLocationDetails?.LocationName)
                                         && this.DutyDetails?.RosterLocationDetails?.CanViewPostCode == true;

        public bool IsTownCityVisible => this.DutyDetails?.CanViewFullLocationDetails == true
                                         && !string.IsNullOrWhiteSpace(this.DutyDetails?.RosterLocationDetails?.LocationName)
                                         && this.DutyDetails?.RosterLocationDetails?.CanViewTownCity == true;

        public bool IsLocationNameVisible => this.DutyDetails?.RosterLocationDetails != null
                                             && !string.IsNullOrWhiteSpace(this.DutyDetails?.RosterLocationDetails?.LocationName)
                                             && this.DutyDetails?.CanViewFullLocationDetails == true;

        public bool IsAddressVisible => this.DutyDetails?.CanViewFullLocationDetails == true
                                        && this.DutyDetails?.CanViewAddressLines == true
                                        && !string.IsNullOrWhiteSpace(this.DutyDetails?.RosterLocationDetails?.LocationName);

        /// <summary>
        /// Unlike IsAddressVisible, this tests AddressLine1 rather than the location name, so lines
        /// can show without a name.
        /// </summary>
        public bool AreAddressLinesVisible => this.DutyDetails?.CanViewFullLocationDetails == true
                                              && this.DutyDetails?.CanViewAddressLines == true
                                              && !string.IsNullOrWhiteSpace(this.DutyDetails?.RosterLocationDetails?.AddressLine1);
        #endregion Details
        #endregion Location

        #endregion Visibility
        #endregion Public Properties

        #region Public Methods

        #region Builders

        public IEnumerable<Span> BuildHeadRowTimeRange()
        {
            // Only when both flags are explicitly false is TimesDwh used; a null DutyDetails gives
            // Time.
            var headerMode = this.DutyDetails?.HasWorkTime == false
                          && this.DutyDetails?.HasRestTime == false
                           ? HeaderMode.TimesDwh
                           : HeaderMode.Time;

            return DutyTimeRangeBuilder.BuildRange(this.DutyDetails, headerMode);
        }

        public IEnumerable<Span> BuildDutyTimeRange()
        {
            // The time overrides below are written to the object Clone returns; if DutyDetails is
            // null this stays null and BuildRange receives null.
            var updatedDutyDetails = this.DutyDetails?.Clone();

            if (updatedDutyDetails != null)
            {
                // Forces both flags on and restores the original work and rest times, so the range
                // is built from the duty's original times whatever the current flags say.
                updatedDutyDetails.HasWorkTime = true;
                updatedDutyDetails.WorkTime = this.DutyDetails?.OriginalWorkTime;
                updatedDutyDetails.HasRestTime = true;
                updatedDutyDetails.RestTime = this.DutyDetails?.OriginalRestTime;
            }
            
            // Reads the flags from DutyDetails, not from the clone, whose flags were just set
            // true; reading the clone would always choose Time.
            var headerMode = this.DutyDetails?.HasWorkTime == false
                          && this.DutyDetails?.HasRestTime == false
                           ? HeaderMode.DwhToDh
                           : HeaderMode.Time;

            return DutyTimeRangeBuilder.BuildRange(updatedDutyDetails, headerMode);
        }
            
        #endregion Builders

        #endregion Public Methods
    }
}
