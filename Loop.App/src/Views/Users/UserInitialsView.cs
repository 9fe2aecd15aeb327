/*
 * Draws a rounded frame that holds one white label with a person's initials. Setting FullName
 * recomputes the label text through Initials in the property-changed callback. Setting
 * DefaultBackgroundColor copies that colour into the frame's background, which otherwise follows
 * the UserInitialsGreen resource.
 */
using System.Linq;
using Xamarin.Forms;

namespace Loop.App.Views.Users
{
    /// <summary>
    /// A round badge with a person's initials, shown where they have no picture.
    /// </summary>
    public class UserInitialsView : Frame
    {
        /// <summary>
        /// The callback runs only when the value changes, so the label stays empty until a name is
        /// first set.
        /// </summary>
        public static readonly BindableProperty FullNameProperty = BindableProperty.Create(nameof(FullName), typeof(string), typeof(UserInitialsView), null,
            propertyChanged: (b, o, n) => ((UserInitialsView)b)._initials.Text = Initials((string)n));

        /// <summary>
        /// Each change writes the colour straight into BackgroundColor.
        /// </summary>
        public static readonly BindableProperty DefaultBackgroundColorProperty = BindableProperty.Create(nameof(DefaultBackgroundColor), typeof(Color), typeof(UserInitialsView), Color.Default,
            propertyChanged: (b, o, n) => ((UserInitialsView)b).BackgroundColor = (Color)n);

        private readonly Label _initials = new Label
        {
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalTextAlignment = TextAlignment.Center,
            TextColor = Color.White
        };

        public UserInitialsView()
        {
            Padding = 0;
            HasShadow = false;
            // With the 40 by 40 size that UserSummaryView and UserInitialsBadgeView request, a
            // radius of 20 makes the frame a circle.
            CornerRadius = 20;
            SetDynamicResource(BackgroundColorProperty, "UserInitialsGreen");
            _initials.SetDynamicResource(Label.FontFamilyProperty, "InterSemiBold");
            Content = _initials;
        }

        public string FullName
        {
            get => (string)GetValue(FullNameProperty);
            set => SetValue(FullNameProperty, value);
        }

        public Color DefaultBackgroundColor
        {
            get => (Color)GetValue(DefaultBackgroundColorProperty);
            set => SetValue(DefaultBackgroundColorProperty, value);
        }

        /// <summary>
        /// The first letters of the first and last words, such as "JS" for "Jane Smith".
        /// </summary>
        private static string Initials(string fullName)
        {
            // Splits on spaces only and drops empty entries, so a null, empty or all-space name
            // yields no words and an empty text.
            var words = (fullName ?? string.Empty).Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);

            // Distinct keeps a repeated word to one letter: "Jane" gives "J", not "JJ", and "jane
            // ann smith" gives "JS".
            return words.Length == 0
                ? string.Empty
                : string.Concat(new[] { words.First(), words.Last() }.Distinct().Select(x => char.ToUpperInvariant(x[0])));
        }
    }
}
