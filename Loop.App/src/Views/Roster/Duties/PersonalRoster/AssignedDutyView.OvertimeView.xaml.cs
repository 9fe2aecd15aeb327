/*
 * Builds in code the detail block for one overtime entry: a wrapping row of caption and value
 * label pairs whose values are bound to the binding context the block inherits. Styles and
 * converters come through GetResource, which looks in the view's own resources before the
 * application's. Most values bind to the entry itself. The reason pair's visibility instead comes
 * from the nearest ancestor whose context is a DutyModel.
 */
using System;
using Loop.App.Utilities;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Roster.Duties.PersonalRoster {
	public partial class AssignedDutyView : ContentView {
		// Item layout for one OvertimeModel inside a DutyModel.
		private View CreateOvertimeView() {
			// With Wrap and a Row direction, the labels flow left to right and move to a new line
			// when the width runs out. The order in which children are added below is therefore
			// the reading order, caption first and then its value.
			var overtimeLayout = new FlexLayout {
				Margin = new Thickness(0d, 5d),
				AlignItems = FlexAlignItems.Start,
				Direction = FlexDirection.Row,
				JustifyContent = FlexJustify.Start,
				Wrap = FlexWrap.Wrap
			};

			var overtimeTypeLabel = new Label { StyleId = "OvertimeTypeLabel" };
			// The caption and its value use the same ApplicabilityType binding through the same
			// converter resource, so the pair shows or hides together.
			overtimeTypeLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ApplicabilityType", converter: (IValueConverter)GetResource("StringToBooleanConverter")));
			overtimeTypeLabel.Style = (Style)GetResource("ExpandedContentLeftLabelStyle");
			// Caption texts are static translations set once here and not bound, so they do not
			// follow later binding context changes.
			overtimeTypeLabel.Text = Translate("OvertimeType");
			overtimeLayout.Children.Add(overtimeTypeLabel);

			var overtimeTypeValueLabel = new Label { StyleId = "OvertimeTypeValueLabel" };
			overtimeTypeValueLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ApplicabilityType", converter: (IValueConverter)GetResource("StringToBooleanConverter")));
			overtimeTypeValueLabel.Style = (Style)GetResource("ExpandedContentRightLabelStyle");
			overtimeTypeValueLabel.SetBinding(Label.TextProperty, new Binding("ApplicabilityType"));
			overtimeLayout.Children.Add(overtimeTypeValueLabel);

			var overtimeRateLabel = new Label { StyleId = "OvertimeRateLabel" };
			overtimeRateLabel.Style = (Style)GetResource("ExpandedContentLeftLabelStyle");
			overtimeRateLabel.Text = Translate("OvertimeRate");
			overtimeLayout.Children.Add(overtimeRateLabel);

			var overtimeRateValueLabel = new Label { StyleId = "OvertimeRateValueLabel" };
			overtimeRateValueLabel.Style = (Style)GetResource("ExpandedContentRightLabelStyle");
			overtimeRateValueLabel.SetBinding(Label.TextProperty, new Binding("Rate"));
			overtimeLayout.Children.Add(overtimeRateValueLabel);

			var overtimeDurationLabel = new Label { StyleId = "OvertimeDurationLabel" };
			overtimeDurationLabel.Style = (Style)GetResource("ExpandedContentLeftLabelStyle");
			overtimeDurationLabel.Text = Translate("OvertimeDuration");
			overtimeLayout.Children.Add(overtimeDurationLabel);

			var overtimeDurationValueLabel = new Label { StyleId = "OvertimeDurationValueLabel" };
			overtimeDurationValueLabel.Style = (Style)GetResource("ExpandedContentRightLabelStyle");
			overtimeDurationValueLabel.SetBinding(Label.TextProperty, new Binding("DurationString"));
			overtimeLayout.Children.Add(overtimeDurationValueLabel);

			var overtimeReasonLabel = new Label { StyleId = "OvertimeReasonLabel" };
			// FindAncestorBindingContext with typeof(DutyModel) walks up the element tree to the
			// first binding context of that type. Visibility therefore follows the enclosing duty,
			// while ReasonName below still reads from the overtime item's own context.
			overtimeReasonLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsOvertimeAndAllowancesReasonVisible", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(DutyModel))));
			overtimeReasonLabel.Style = (Style)GetResource("ExpandedContentLeftLabelStyle");
			overtimeReasonLabel.Text = Translate("OvertimeReason");
			overtimeLayout.Children.Add(overtimeReasonLabel);

			var overtimeReasonValueLabel = new Label { StyleId = "OvertimeReasonValueLabel" };
			overtimeReasonValueLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsOvertimeAndAllowancesReasonVisible", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(DutyModel))));
			overtimeReasonValueLabel.Style = (Style)GetResource("ExpandedContentRightLabelStyle");
			overtimeReasonValueLabel.SetBinding(Label.TextProperty, new Binding("ReasonName"));
			overtimeLayout.Children.Add(overtimeReasonValueLabel);

			var overtimeDescriptionLabel = new Label { StyleId = "OvertimeDescriptionLabel" };
			overtimeDescriptionLabel.Style = (Style)GetResource("ExpandedContentLeftLabelStyle");
			overtimeDescriptionLabel.Text = Translate("OvertimeDescription");
			overtimeLayout.Children.Add(overtimeDescriptionLabel);

			var overtimeDescriptionValueLabel = new Label { StyleId = "OvertimeDescriptionValueLabel" };
			// WordWrap lets a long free-text description run over several lines.
			overtimeDescriptionValueLabel.LineBreakMode = LineBreakMode.WordWrap;
			overtimeDescriptionValueLabel.Style = (Style)GetResource("ExpandedContentRightLabelStyle");
			overtimeDescriptionValueLabel.SetBinding(Label.TextProperty, new Binding("Description"));
			overtimeLayout.Children.Add(overtimeDescriptionValueLabel);

			var overtimeTimesLabel = new Label { StyleId = "OvertimeTimesLabel" };
			overtimeTimesLabel.Style = (Style)GetResource("ExpandedContentLeftLabelStyle");
			overtimeTimesLabel.Text = Translate("OvertimeTimes");
			overtimeLayout.Children.Add(overtimeTimesLabel);

			var overtimeTimesValueLabel = new Label { StyleId = "OvertimeTimesValueLabel" };
			overtimeTimesValueLabel.Style = (Style)GetResource("ExpandedContentRightLabelStyle");
			// The times text is made of three spans: the converted Start, a literal hyphen and the
			// converted End. It renders as start-end with no spaces, and each bound span updates
			// on its own.
			var times = new FormattedString();
			var startSpan = new Span();
			startSpan.SetBinding(Span.TextProperty, new Binding("Start", converter: (IValueConverter)GetResource("LocalizedTimeConverter")));
			times.Spans.Add(startSpan);
			times.Spans.Add(new Span { Text = "-" });
			var endSpan = new Span();
			endSpan.SetBinding(Span.TextProperty, new Binding("End", converter: (IValueConverter)GetResource("LocalizedTimeConverter")));
			times.Spans.Add(endSpan);
			overtimeTimesValueLabel.FormattedText = times;
			overtimeLayout.Children.Add(overtimeTimesValueLabel);

			// No BindingContext is set here, so every binding resolves against whatever context
			// the caller or parent passes down.
			return overtimeLayout;
		}

		/// <summary>
		/// Returns the value from this view's Resources when that dictionary exists and holds the
		/// key. Otherwise it reads Application.Current.Resources by key. Callers cast the result to
		/// Style or IValueConverter, so a resource of another type fails at that cast.
		/// </summary>
		private object GetResource(string key) {
			if (Resources != null && Resources.TryGetValue(key, out var value)) {
				return value;
			}
			return Application.Current.Resources[key];
		}
	}
}
