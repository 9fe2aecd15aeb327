namespace Loop.App.Styling
{
    using System.CodeDom.Compiler;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    [XamlFilePathAttribute("Styling/SwapsStyles.xaml")]
    [XamlCompilationAttribute(XamlCompilationOptions.Compile)]
    public partial class SwapsStyles : global::Xamarin.Forms.ResourceDictionary
    {
        
        [GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent()
        {
            if (global::Xamarin.Forms.Internals.ResourceLoader.IsEnabled)
            {
                var resourceLoader = new global::Xamarin.Forms.Internals.ResourceLoader.ResourceLoadingQuery();
                resourceLoader.AssemblyName = typeof(SwapsStyles).GetTypeInfo().Assembly.GetName();
                resourceLoader.ResourcePath = "Styling/SwapsStyles.xaml";
                resourceLoader.Instance = this;
                if (global::Xamarin.Forms.Internals.ResourceLoader.CanProvideContentFor(resourceLoader))
                {
                    __InitComponentRuntime();
                    return;
                }
            }
            if ((global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider != null))
            {
                if ((global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider(GetType()) != null))
                {
                    __InitComponentRuntime();
                    return;
                }
            }

            var darkText = Color.FromHex("#303030");
            var greyText = Color.FromHex("#606060");

            Add("SwapsSummaryDescriptionSemiBoldLabelStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = FindResource("InterSemiBold") },
                    new Setter { Property = Label.TextColorProperty, Value = FindResource("SwapsSummaryDarkTextColor") },
                    new Setter { Property = Label.FontSizeProperty, Value = 16d },
                }
            });

            Add("ToDoListSemiBoldLabelStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = FindResource("InterSemiBold") },
                    new Setter { Property = Label.TextColorProperty, Value = FindResource("SwapsSummaryDarkTextColor") },
                    new Setter { Property = Label.FontSizeProperty, Value = 18d },
                    new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation },
                }
            });

            Add("ToDoListDescriptionRegularLabelStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = FindResource("InterRegular") },
                    new Setter { Property = Label.TextColorProperty, Value = FindResource("SwapsSummaryToDoListDescriptionTextColor") },
                    new Setter { Property = Label.FontSizeProperty, Value = 14d },
                }
            });

            Add("SwapRequestsCandidateNameLabelStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = darkText },
                    new Setter { Property = Label.FontFamilyProperty, Value = FindResource("InterMedium") },
                    new Setter { Property = Label.FontSizeProperty, Value = 14d },
                }
            });

            Add("SwapBasketStatusLayoutStyle", new Style(typeof(StackLayout))
            {
                Setters =
                {
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start },
                    new Setter { Property = View.MarginProperty, Value = new Thickness(0, 5, 0, 0) },
                }
            });

            Add("SwapBasketStatusLabel", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = FindResource("WhiteColor") },
                    new Setter { Property = Label.FontFamilyProperty, Value = FindResource("InterMedium") },
                    new Setter { Property = Label.FontSizeProperty, Value = 13d },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start },
                    new Setter { Property = Label.PaddingProperty, Value = new Thickness(13, 2, 13, 2) },
                }
            });

            Add("SwapSummaryDetailsLabelStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = FindResource("InterSemiBold") },
                    new Setter { Property = Label.FontSizeProperty, Value = 14d },
                    new Setter { Property = View.MarginProperty, Value = new Thickness(10) },
                    new Setter { Property = Label.TextColorProperty, Value = darkText },
                }
            });

            Add("SwapSummaryDetailsDateLabelStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = darkText },
                    new Setter { Property = Label.FontFamilyProperty, Value = FindResource("InterRegular") },
                    new Setter { Property = Label.FontSizeProperty, Value = 14d },
                    new Setter { Property = View.MarginProperty, Value = new Thickness(10, 2, 10, 0) },
                }
            });

            Add("SwapSummaryDetailsButtonStyle", new Style(typeof(Button))
            {
                Setters =
                {
                    new Setter { Property = VisualElement.WidthRequestProperty, Value = 165d },
                    new Setter { Property = Button.PaddingProperty, Value = new Thickness(32, 8) },
                    new Setter { Property = VisualElement.HeightRequestProperty, Value = 40d },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center },
                    new Setter { Property = Button.FontFamilyProperty, Value = FindResource("InterSemiBold") },
                    new Setter { Property = Button.FontSizeProperty, Value = 16d },
                    new Setter { Property = Button.TextColorProperty, Value = Color.FromHex("#FFF") },
                    new Setter { Property = Button.CornerRadiusProperty, Value = 8 },
                }
            });

            Add("SwapSummaryDetailsMessageLabelStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = FindResource("InterRegular") },
                    new Setter { Property = Label.FontSizeProperty, Value = 13d },
                    new Setter { Property = View.MarginProperty, Value = new Thickness(10) },
                    new Setter { Property = Label.TextColorProperty, Value = greyText },
                }
            });

            Add("SwapSummaryNoteLabelStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = FindResource("InterRegular") },
                    new Setter { Property = Label.FontSizeProperty, Value = 13d },
                    new Setter { Property = View.MarginProperty, Value = new Thickness(10, 0) },
                    new Setter { Property = Label.TextColorProperty, Value = FindResource("SecondaryButtonBackgroundColor") },
                }
            });

            Add("SwapSummaryDetailsFrameStyle", new Style(typeof(Frame))
            {
                Setters =
                {
                    new Setter { Property = View.MarginProperty, Value = new Thickness(10, 0) },
                    new Setter { Property = Layout.PaddingProperty, Value = new Thickness(0) },
                    new Setter { Property = Frame.CornerRadiusProperty, Value = 3f },
                    new Setter { Property = Frame.HasShadowProperty, Value = false },
                    new Setter { Property = Frame.BorderColorProperty, Value = Color.Transparent },
                }
            });

            Add("SkillsResponsibilitiesFrameStyle", new Style(typeof(Frame))
            {
                Setters =
                {
                    new Setter { Property = View.MarginProperty, Value = new Thickness(3, 0, 2, 0) },
                    new Setter { Property = Layout.PaddingProperty, Value = new Thickness(0) },
                    new Setter { Property = Frame.CornerRadiusProperty, Value = 5f },
                    new Setter { Property = Frame.HasShadowProperty, Value = false },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Fill },
                }
            });

            Add("SkillsResponsibilitiesLabelStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = FindResource("InterRegular") },
                    new Setter { Property = Label.FontSizeProperty, Value = 16d },
                    new Setter { Property = View.MarginProperty, Value = new Thickness(0) },
                    new Setter { Property = Label.TextColorProperty, Value = FindResource("DarkerGreyText") },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center },
                }
            });

            Add("SkillsResponsibilitiesValueLabelStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.PaddingProperty, Value = new Thickness(3, 2, 3, 2) },
                    new Setter { Property = Label.FontSizeProperty, Value = 12d },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center },
                    new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation },
                    new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center },
                    new Setter { Property = Label.FontFamilyProperty, Value = FindResource("InterRegular") },
                    new Setter { Property = Label.TextColorProperty, Value = FindResource("DarkTextColor") },
                }
            });

            Add("SkillsResponsibilitiesStackLayoutStyle", new Style(typeof(StackLayout))
            {
                Setters =
                {
                    new Setter { Property = StackLayout.OrientationProperty, Value = StackOrientation.Horizontal },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand },
                    new Setter { Property = View.MarginProperty, Value = new Thickness(10, 5, 10, 5) },
                }
            });

            Add("SkillsResponsibilitiesBlobsStackLayoutStyle", new Style(typeof(StackLayout))
            {
                Setters =
                {
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.EndAndExpand },
                    new Setter { Property = StackLayout.OrientationProperty, Value = StackOrientation.Horizontal },
                }
            });

            Add("SwapSummaryDetailsCandidateNameLabelStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = darkText },
                    new Setter { Property = Label.FontFamilyProperty, Value = FindResource("InterSemiBold") },
                    new Setter { Property = Label.FontSizeProperty, Value = 16d },
                }
            });

            Add("SwapSummaryDetailsCandidateGradeLabelStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = greyText },
                    new Setter { Property = Label.FontFamilyProperty, Value = FindResource("InterRegular") },
                    new Setter { Property = Label.FontSizeProperty, Value = 13d },
                }
            });

            var baseButtonStyle = new Style(typeof(Button))
            {
                Setters =
                {
                    new Setter { Property = VisualElement.WidthRequestProperty, Value = 350d },
                    new Setter { Property = Button.PaddingProperty, Value = new Thickness(32, 8) },
                    new Setter { Property = VisualElement.HeightRequestProperty, Value = 40d },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center },
                    new Setter { Property = Button.FontFamilyProperty, Value = FindResource("InterSemiBold") },
                    new Setter { Property = Button.FontSizeProperty, Value = 16d },
                    new Setter { Property = Button.CornerRadiusProperty, Value = 8 },
                }
            };
            Add("BaseButtonStyle", baseButtonStyle);

            Add("ReturnToButtonsStyle", new Style(typeof(Button))
            {
                BasedOn = baseButtonStyle,
                Setters =
                {
                    new Setter { Property = Button.TextColorProperty, Value = FindResource("SecondaryButtonBackgroundColor") },
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindResource("WhiteColor") },
                }
            });

            Add("NewSwapRequestButtonStyle", new Style(typeof(Button))
            {
                BasedOn = baseButtonStyle,
                Setters =
                {
                    new Setter { Property = Button.TextColorProperty, Value = FindResource("WhiteColor") },
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindResource("SecondaryButtonBackgroundColor") },
                }
            });

            Add("SwapsPopupHeaderLabelStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center },
                    new Setter { Property = Label.FontFamilyProperty, Value = FindResource("InterSemiBold") },
                    new Setter { Property = Label.FontSizeProperty, Value = 20d },
                    new Setter { Property = Label.TextColorProperty, Value = darkText },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                }
            });

            Add("SwapsPopupTextLabelStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center },
                    new Setter { Property = Label.FontFamilyProperty, Value = FindResource("InterRegular") },
                    new Setter { Property = Label.FontSizeProperty, Value = 16d },
                    new Setter { Property = Label.TextColorProperty, Value = darkText },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                }
            });

            Add("SwapAddNoteLabelStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = FindResource("InterSemiBold") },
                    new Setter { Property = Label.FontSizeProperty, Value = 14d },
                    new Setter { Property = View.MarginProperty, Value = new Thickness(10) },
                    new Setter { Property = Label.TextColorProperty, Value = FindResource("PurpleSwapsButtonBackgroundColor") },
                }
            });
        }

        private object FindResource(string key)
        {
            if (TryGetValue(key, out var value))
            {
                return value;
            }
            return Application.Current.Resources[key];
        }
    }
}
