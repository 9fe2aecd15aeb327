/*
 * Builds a card of leave taken per quarter: four quarter columns, each a box view with a value
 * label on top, then thresholds and a total, all bound to this view's Model. InitializeComponent
 * first hands off to a runtime XAML loader if one can supply content; otherwise it builds the
 * resources and layout in code.
 */
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Leave {
	[global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Views/Leave/LeavePerQuarterView.xaml")]
	public partial class LeavePerQuarterView : global::Xamarin.Forms.ContentView {
		
		global::Loop.App.Views.Leave.LeavePerQuarterView LeavePerQuarterViewControl;
		
		global::Xamarin.Forms.BoxView FirstBoxView;
		
		global::Xamarin.Forms.BoxView SecondBoxView;
		
		global::Xamarin.Forms.BoxView ThirdBoxView;
		
		global::Xamarin.Forms.BoxView FourthBoxView;
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		private void InitializeComponent() {
			if (global::Xamarin.Forms.Internals.ResourceLoader.IsEnabled) {
				var resourceLoader = new Xamarin.Forms.Internals.ResourceLoader.ResourceLoadingQuery {
					AssemblyName = typeof(LeavePerQuarterView).GetTypeInfo().Assembly.GetName(),
					ResourcePath = "Views/Leave/LeavePerQuarterView.xaml",
					Instance = this
				};
				if (Xamarin.Forms.Internals.ResourceLoader.CanProvideContentFor(resourceLoader)) {
					__InitComponentRuntime();
					return;
				}
			}
			if (Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider != null && Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider(GetType()) != null) {
				__InitComponentRuntime();
				return;
			}
			var Rostering = new global::Loop.App.Styling.RosteringStyles();
			var __resources = new global::Xamarin.Forms.ResourceDictionary();

			var firstBoxView = new BoxView {
				HorizontalOptions = LayoutOptions.Fill,
				VerticalOptions = LayoutOptions.Fill
			};
			var secondBoxView = new BoxView {
				HorizontalOptions = LayoutOptions.Fill,
				VerticalOptions = LayoutOptions.Fill
			};
			var thirdBoxView = new BoxView {
				HorizontalOptions = LayoutOptions.Fill,
				VerticalOptions = LayoutOptions.Fill
			};
			var fourthBoxView = new BoxView {
				HorizontalOptions = LayoutOptions.Fill,
				VerticalOptions = LayoutOptions.Fill
			};

			var nameScope = global::Xamarin.Forms.Internals.NameScope.GetNameScope(this) ?? new global::Xamarin.Forms.Internals.NameScope();
			global::Xamarin.Forms.Internals.NameScope.SetNameScope(this, nameScope);
			RegisterElementName(nameScope, "LeavePerQuarterViewControl", this);
			RegisterElementName(nameScope, "FirstBoxView", firstBoxView);
			RegisterElementName(nameScope, "SecondBoxView", secondBoxView);
			RegisterElementName(nameScope, "ThirdBoxView", thirdBoxView);
			RegisterElementName(nameScope, "FourthBoxView", fourthBoxView);

			LeavePerQuarterViewControl = this;
			FirstBoxView = firstBoxView;
			SecondBoxView = secondBoxView;
			ThirdBoxView = thirdBoxView;
			FourthBoxView = fourthBoxView;

			__resources.MergedDictionaries.Add(Rostering);
			Resources.Add(__resources);

			var baseLabelStyle = new Style(typeof(Label));
			baseLabelStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = FindStaticResource("InterRegular") });
			baseLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindStaticResource("DarkTextColor") });
			Resources.Add("BaseLabelStyle", baseLabelStyle);

			var boldLabelStyle = new Style(typeof(Label)) { BasedOn = baseLabelStyle };
			boldLabelStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = FindStaticResource("InterSemiBold") });
			Resources.Add("BoldLabelStyle", boldLabelStyle);

			var headerStyle = new Style(typeof(Label)) { BasedOn = boldLabelStyle };
			headerStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 14d });
			headerStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0d, 0d, 0d, 16d) });
			Resources.Add("HeaderStyle", headerStyle);

			var quarterTextStyle = new Style(typeof(Label)) { BasedOn = boldLabelStyle };
			quarterTextStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 16d });
			quarterTextStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center });
			quarterTextStyle.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center });
			quarterTextStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
			quarterTextStyle.Setters.Add(new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center });
			Resources.Add("QuarterTextStyle", quarterTextStyle);

			var thresholdsCaptionStyle = new Style(typeof(Label)) { BasedOn = boldLabelStyle };
			thresholdsCaptionStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 12d });
			thresholdsCaptionStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindStaticResource("DarkerGreyText") });
			Resources.Add("ThresholdsCaption", thresholdsCaptionStyle);

			var thresholdsStyle = new Style(typeof(Label)) { BasedOn = thresholdsCaptionStyle };
			thresholdsStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = FindStaticResource("InterRegular") });
			Resources.Add("Thresholds", thresholdsStyle);

			var totalCaptionStyle = new Style(typeof(Label)) { BasedOn = boldLabelStyle };
			totalCaptionStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 14d });
			Resources.Add("TotalCaption", totalCaptionStyle);

			var totalTextStyle = new Style(typeof(Label)) { BasedOn = baseLabelStyle };
			totalTextStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 14d });
			Resources.Add("TotalText", totalTextStyle);

			var rootStack = new StackLayout {
				Margin = new Thickness(16d, 0d, 16d, 16d),
				Spacing = 4d
			};

			rootStack.Children.Add(new Label {
				Style = headerStyle,
				Text = Translate("LeaveTakenPerQuarter")
			});

			var quarterHeaderGrid = new Grid {
				Margin = new Thickness(4d, 0d, 4d, 0d),
				Padding = new Thickness(0d),
				ColumnSpacing = 2d,
				ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("*,*,*,*")
			};
			var firstQuarterHeader = new Label { Style = quarterTextStyle, Text = Translate("Q1") };
			quarterHeaderGrid.Children.Add(firstQuarterHeader);
			var secondQuarterHeader = new Label { Style = quarterTextStyle, Text = Translate("Q2") };
			Grid.SetColumn(secondQuarterHeader, 1);
			quarterHeaderGrid.Children.Add(secondQuarterHeader);
			var thirdQuarterHeader = new Label { Style = quarterTextStyle, Text = Translate("Q3") };
			Grid.SetColumn(thirdQuarterHeader, 2);
			quarterHeaderGrid.Children.Add(thirdQuarterHeader);
			var fourthQuarterHeader = new Label { Style = quarterTextStyle, Text = Translate("Q4") };
			Grid.SetColumn(fourthQuarterHeader, 3);
			quarterHeaderGrid.Children.Add(fourthQuarterHeader);
			rootStack.Children.Add(quarterHeaderGrid);

			var quarterFrame = new Frame {
				Padding = new Thickness(0d),
				Margin = new Thickness(4d, 0d, 4d, 8d),
				CornerRadius = 12f,
				HorizontalOptions = LayoutOptions.Fill,
				VerticalOptions = LayoutOptions.Start,
				HasShadow = false,
				HeightRequest = 44d,
				IsClippedToBounds = true
			};
			var quarterValuesGrid = new Grid {
				Margin = new Thickness(0d),
				Padding = new Thickness(0d),
				ColumnSpacing = 2d,
				ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("*,*,*,*")
			};

			quarterValuesGrid.Children.Add(firstBoxView);
			var firstQuarterValue = new Label { Style = quarterTextStyle };
			firstQuarterValue.SetBinding(Label.TextProperty, new Binding("Model.Q1", source: this));
			quarterValuesGrid.Children.Add(firstQuarterValue);

			Grid.SetColumn(secondBoxView, 1);
			quarterValuesGrid.Children.Add(secondBoxView);
			var secondQuarterValue = new Label { Style = quarterTextStyle };
			Grid.SetColumn(secondQuarterValue, 1);
			secondQuarterValue.SetBinding(Label.TextProperty, new Binding("Model.Q2", source: this));
			quarterValuesGrid.Children.Add(secondQuarterValue);

			Grid.SetColumn(thirdBoxView, 2);
			quarterValuesGrid.Children.Add(thirdBoxView);
			var thirdQuarterValue = new Label { Style = quarterTextStyle };
			Grid.SetColumn(thirdQuarterValue, 2);
			thirdQuarterValue.SetBinding(Label.TextProperty, new Binding("Model.Q3", source: this));
			quarterValuesGrid.Children.Add(thirdQuarterValue);

			Grid.SetColumn(fourthBoxView, 3);
			quarterValuesGrid.Children.Add(fourthBoxView);
			var fourthQuarterValue = new Label { Style = quarterTextStyle };
			Grid.SetColumn(fourthQuarterValue, 3);
			fourthQuarterValue.SetBinding(Label.TextProperty, new Binding("Model.Q4", source: this));
			quarterValuesGrid.Children.Add(fourthQuarterValue);

			quarterFrame.Content = quarterValuesGrid;
			rootStack.Children.Add(quarterFrame);

			var entitlementsGrid = new Grid {
				ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("6*,4*"),
				Margin = new Thickness(0d, 4d, 0d, 0d)
			};

			var thresholdsStack = new StackLayout { Spacing = 3d };
			Grid.SetColumn(thresholdsStack, 0);
			thresholdsStack.Children.Add(new Label {
				Style = thresholdsCaptionStyle,
				Text = Translate("EntitlementThresholds")
			});
			var thresholdsLabel = new Label { Style = thresholdsStyle };
			thresholdsLabel.SetBinding(Label.TextProperty, new Binding("Model.Thresholds", source: this));
			thresholdsStack.Children.Add(thresholdsLabel);
			entitlementsGrid.Children.Add(thresholdsStack);

			var totalStack = new StackLayout {
				HorizontalOptions = LayoutOptions.End,
				Orientation = StackOrientation.Horizontal
			};
			Grid.SetColumn(totalStack, 1);
			totalStack.Children.Add(new Label {
				Style = totalCaptionStyle,
				Text = Translate("Total")
			});
			var totalLabel = new Label { Style = totalTextStyle };
			totalLabel.SetBinding(Label.TextProperty, new Binding("Model.Total", source: this));
			totalStack.Children.Add(totalLabel);
			entitlementsGrid.Children.Add(totalStack);

			rootStack.Children.Add(entitlementsGrid);

			rootStack.Children.Add(new BoxView {
				Margin = new Thickness(-16d, 16d, -16d, 0d),
				HorizontalOptions = LayoutOptions.Fill,
				HeightRequest = 8d,
				BackgroundColor = (Color)FindStaticResource("LightGreyColor")
			});

			Content = rootStack;
		}

		private static void RegisterElementName(global::Xamarin.Forms.Internals.INameScope nameScope, string name, Element element) {
			nameScope.RegisterName(name, element);
			if (element.StyleId == null)
				element.StyleId = name;
		}

		/// <summary>
		/// Looks in this view's resources first, including the merged Rostering dictionary, and
		/// otherwise falls back to the application's resources.
		/// </summary>
		private object FindStaticResource(string key) {
			if (Resources.TryGetValue(key, out var value))
				return value;
			return Application.Current.Resources[key];
		}

		/// <summary>
		/// Passes a null service provider, so the extension must resolve the key without one.
		/// </summary>
		private static string Translate(string key) {
			return (string)((IMarkupExtension)new global::Loop.App.Utilities.TranslateExtension { Text = key }).ProvideValue(null);
		}
	}
}
