/*
 * Builds, in code, a keyed set of Xamarin.Forms styles for an action sheet: its container, header,
 * menu items, labels and grid or frame variants. The constructor creates each style and adds it
 * under the name of its local variable. Colours and fonts come from FindResource, which looks in
 * this dictionary first and then in the application's resources, throwing when neither has the
 * key. Because these lookups run during construction, the application resources must already hold
 * every colour and font key before an instance is created.
 */
using System.Collections.Generic;
using Loop.App.Effects;
using Xamarin.Forms;

namespace Loop.App.Styling
{
    /// <summary>
    /// Derives from ResourceDictionary, so an instance can be used wherever a resource dictionary
    /// is accepted and its styles fetched by key.
    /// </summary>
    public class ActionSheetPopupStyles : ResourceDictionary
    {
        /// <summary>
        /// Every style here is explicit and keyed by nameof of its variable, so renaming a variable
        /// changes the key that consuming markup has to reference.
        /// </summary>
        public ActionSheetPopupStyles()
        {
            // Anchors the sheet to the bottom with EndAndExpand and rounds only the top two
            // corners by 12 through the RoundCornersEffect attached properties; clipping keeps
            // children inside that shape, and zero spacing stacks the header and items with no
            // gaps.
            var ActionSheetContainerStyle = new Style(typeof(StackLayout))
            {
                Setters = 
                {
                    new Setter() { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand },
                    new Setter() { Property = View.VerticalOptionsProperty, Value = LayoutOptions.EndAndExpand },
                    new Setter() { Property = StackLayout.SpacingProperty, Value = 0 },
                    new Setter() { Property = Layout.IsClippedToBoundsProperty, Value = true },
                    new Setter() { Property = RoundCornersEffect.CornerMaskProperty, Value = CornerMask.Top },
                    new Setter() { Property = RoundCornersEffect.CornerRadiusProperty, Value = 12 },
                    new Setter() {  Property = StackLayout.BackgroundColorProperty, Value = FindResource("WhiteColor") },
                }
            };
            // ResourceDictionary.Add throws when a key already exists, so each style name must
            // stay unique within this constructor.
            Add(nameof(ActionSheetContainerStyle), ActionSheetContainerStyle);

            // Repeats the container's top corner mask and radius so the gray header background
            // follows the same rounded top edge; height is fixed at 45 with 15 of horizontal
            // padding and spacing.
            var ActionSheetHeaderContainerStyle = new Style(typeof(StackLayout))
            {
                Setters =
                {
                    new Setter() { Property = View.VerticalOptionsProperty, Value = LayoutOptions.FillAndExpand },
                    new Setter() { Property = StackLayout.OrientationProperty, Value = StackOrientation.Horizontal},
                    new Setter() {  Property = StackLayout.BackgroundColorProperty, Value = FindResource("HeaderGray") },
                    new Setter() { Property = VisualElement.HeightRequestProperty, Value = 45 },
                    new Setter() { Property = StackLayout.SpacingProperty, Value = 15 },
                    new Setter() { Property = Layout.PaddingProperty, Value = new Thickness(15, 0) },
                    new Setter() { Property = RoundCornersEffect.CornerMaskProperty, Value = CornerMask.Top },
                    new Setter() { Property = RoundCornersEffect.CornerRadiusProperty, Value = 12 },
                }
            };
            Add(nameof(ActionSheetHeaderContainerStyle), ActionSheetHeaderContainerStyle);

            // Centres header text both as a view and within its own bounds, using the semibold
            // font at size 14.
            var ActionSheetHeaderLabelStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter() { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center},
                    new Setter() { Property = Label.TextColorProperty, Value = FindResource("DarkGreyText") },
                    new Setter() { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center },
                    new Setter() { Property = Label.FontFamilyProperty, Value = FindResource("InterSemiBold") },
                    new Setter() { Property = Label.FontSizeProperty, Value = 14 },
                }
            };
            Add(nameof(ActionSheetHeaderLabelStyle), ActionSheetHeaderLabelStyle);

            // Thickness(15, 10) gives 15 on the left and right and 10 on the top and bottom of
            // each menu row.
            var ActionSheetMenuItemContainerStyle = new Style(typeof(StackLayout))
            {
                Setters =
                {
                    new Setter() { Property = StackLayout.OrientationProperty, Value = StackOrientation.Horizontal},
                    new Setter() { Property = StackLayout.SpacingProperty, Value = 15 },
                    new Setter() { Property = Layout.PaddingProperty, Value = new Thickness(15, 10) },
                }
            };
            Add(nameof(ActionSheetMenuItemContainerStyle), ActionSheetMenuItemContainerStyle);

            // The indexer fetches the base style from this dictionary, so this must come after the
            // Add above or the lookup fails; the result inherits orientation, spacing and padding
            // and only adds a background colour.
            var ActionSheetMenuItemModeratorContainerStyle = new Style(typeof(StackLayout))
            {
                BasedOn = (Style)this[nameof(ActionSheetMenuItemContainerStyle)],
                Setters =
                {
                    new Setter() { Property = VisualElement.BackgroundColorProperty, Value = FindResource("TimelineLikeYellow") },
                }
            };
            Add(nameof(ActionSheetMenuItemModeratorContainerStyle), ActionSheetMenuItemModeratorContainerStyle);

            // An icon-font glyph at size 24, centred both ways, with a top margin of 2 to line it
            // up with the row's text.
            var ActionSheetMenuItemIconStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter() { Property = Label.FontFamilyProperty, Value = FindResource("AllocateIconsRegular") },
                    new Setter() { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center },
                    new Setter() { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center },
                    new Setter() { Property = Label.TextColorProperty, Value = FindResource("BlackColor") },
                    new Setter() { Property = View.MarginProperty, Value = new Thickness(0, 2, 0, 0) },
                    new Setter() { Property = Label.FontSizeProperty, Value = 24 },
                }
            };
            Add(nameof(ActionSheetMenuItemIconStyle), ActionSheetMenuItemIconStyle);

            // Body text for a menu row; it sets no layout options, so it sizes to its text inside
            // the horizontal row.
            var ActionSheetMenuItemLabelStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter() { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center },
                    new Setter() { Property = Label.TextColorProperty, Value = FindResource("DarkTextColor") },
                    new Setter() { Property = Label.FontFamilyProperty, Value = FindResource("InterRegular") },
                    new Setter() { Property = Label.FontSizeProperty, Value = 14 },
                }
            };
            Add(nameof(ActionSheetMenuItemLabelStyle), ActionSheetMenuItemLabelStyle);

            // EndAndExpand together with End text alignment pushes this label to the right end of
            // a horizontal row, after any title label.
            var ActionSheetActionNameStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter() { Property = Label.FontFamilyProperty, Value = FindResource("InterRegular") },
                    new Setter() { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.EndAndExpand },
                    new Setter() { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center },
                    new Setter() { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center },
                    new Setter() { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.End },
                    new Setter() { Property = Label.TextColorProperty, Value = FindResource("DarkGreyText") },
                    new Setter() { Property = View.MarginProperty, Value = new Thickness(0,2,0,0) },
                    new Setter() { Property = Label.FontSizeProperty, Value = 14 },
                }
            };
            Add(nameof(ActionSheetActionNameStyle), ActionSheetActionNameStyle);

            // Matches the action name's font, size and top margin of 2 but uses a grey colour and
            // no horizontal options, so it keeps its natural position at the row's start.
            var ActionSheetActionTitleStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter() { Property = Label.FontFamilyProperty, Value = FindResource("InterRegular") },
                    new Setter() { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center },
                    new Setter() { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center },
                    new Setter() { Property = Label.TextColorProperty, Value = FindResource("GreyText") },
                    new Setter() { Property = View.MarginProperty, Value = new Thickness(0,2,0,0) },
                    new Setter() { Property = Label.FontSizeProperty, Value = 14 },
                }
            };
            Add(nameof(ActionSheetActionTitleStyle), ActionSheetActionTitleStyle);

            // Grid version of the container: same bottom anchoring, rounded top and white
            // background, but without the clipping or spacing setters.
            var ActionSheetGridStyle = new Style(typeof(Grid))
            {
                Setters =
                {
                    new Setter() { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand },
                    new Setter() { Property = View.VerticalOptionsProperty, Value = LayoutOptions.EndAndExpand },
                    new Setter() { Property = RoundCornersEffect.CornerMaskProperty, Value = CornerMask.Top },
                    new Setter() { Property = RoundCornersEffect.CornerRadiusProperty, Value = 12 },
                    new Setter() {  Property = Grid.BackgroundColorProperty, Value = FindResource("WhiteColor") }
                }
            };
            // Keyed separately from the stack layout container because a style's target type has
            // to match the element it is applied to.
            Add(nameof(ActionSheetGridStyle), ActionSheetGridStyle);

            // The radius is written as 12f to match the float type of the Frame corner radius
            // property; unlike the effect-based styles, this rounds all four corners, and zero
            // padding lets content reach the frame edges.
            var ActionSheetFrameContainerStyle = new Style(typeof(Frame))
            {
                Setters =
                {
                    new Setter() { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand },
                    new Setter() { Property = View.VerticalOptionsProperty, Value = LayoutOptions.EndAndExpand },
                    new Setter() { Property = Frame.CornerRadiusProperty, Value = 12f },
                    new Setter() { Property = Layout.PaddingProperty, Value = new Thickness(0) },
                    new Setter() {  Property = Frame.BackgroundColorProperty, Value = FindResource("WhiteColor") },
                }
            };
            // Registered under its own key, so consumers choose between the stack, grid and frame
            // containers by name.
            Add(nameof(ActionSheetFrameContainerStyle), ActionSheetFrameContainerStyle);

            // Frame header is taller than the stack header, 65 against 45, and turns the shadow
            // off.
            var ActionSheetHeaderFrameContainerStyle = new Style(typeof(Frame))
            {
                Setters =
                {
                    new Setter() {  Property = Frame.BackgroundColorProperty, Value = FindResource("HeaderGray") },
                    new Setter() { Property = VisualElement.HeightRequestProperty, Value = 65 },
                    new Setter() { Property = Layout.PaddingProperty, Value = new Thickness(15, 0) },
                    new Setter() { Property = Frame.HasShadowProperty, Value = false }
                }
            };
            Add(nameof(ActionSheetHeaderFrameContainerStyle), ActionSheetHeaderFrameContainerStyle);
        }

        /// <summary>
        /// Resolves each value once, while the style is being built, and the setter holds the
        /// returned object, so later changes to the source resource are not reflected in these
        /// styles.
        /// </summary>
        private object FindResource(string key)
        {
            // Only styles added earlier in the constructor are present at this point, so a colour
            // or font key is never found here and the search falls through to the application's
            // resources.
            if (TryGetValue(key, out var value))
                return value;

            // When there is no current application, or it has no resources, nothing more is
            // searched and the exception below is thrown.
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;

            // A missing key stops construction of the whole dictionary instead of leaving a setter
            // with no value.
            throw new KeyNotFoundException($"The resource '{key}' was not found.");
        }
    }
}
