/*
 * Shows a "count/max" label for text length, refreshing it from a static change callback whenever
 * ContentLength changes and turning it red at the limit.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Common
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class CharacterCounterView : ContentView
    {
        public static readonly BindableProperty ContentLengthProperty = 
            BindableProperty.Create ("ContentLength", typeof (int), typeof (CharacterCounterView), 0, propertyChanged: ContentLengthChanged);

        /// <summary>
        /// MaxContentLength has no change callback, so it is only read when ContentLength next
        /// changes; set it before ContentLength for the label to show the right maximum.
        /// </summary>
        public static readonly BindableProperty MaxContentLengthProperty = 
            BindableProperty.Create ("MaxContentLength", typeof (int), typeof (CharacterCounterView), 0);

        public CharacterCounterView ()
        {
            InitializeComponent ();
        }

        public int ContentLength
        {
            get { return (int) GetValue (ContentLengthProperty); }
            set { SetValue (ContentLengthProperty, value); }
        }

        public int MaxContentLength
        {
            get { return (int) GetValue (MaxContentLengthProperty); }
            set { SetValue (MaxContentLengthProperty, value); }
        }

        /// <summary>
        /// Static callback shared by every instance; bindable identifies which view changed.
        /// </summary>
        private static void ContentLengthChanged (BindableObject bindable, object oldValue, object newValue)
        {
            var characterCounterView = bindable as CharacterCounterView;
            if (characterCounterView != null)
            {
                int maxContentLength = characterCounterView.MaxContentLength;
                characterCounterView.lblCharacterCounter.Text = string.Format ("{0}/{1}", (int) newValue, maxContentLength);
                // Red only on an exact match: with max 140, a length of 140 gives a red "140/140",
                // while 139 or 141 keep the dark text color.
                characterCounterView.lblCharacterCounter.TextColor = (int) newValue == maxContentLength ? 
                    (Color) Application.Current.Resources["ValidationRedColor"] : (Color) Application.Current.Resources["DarkTextColor"];
            }
        }
    }
}
