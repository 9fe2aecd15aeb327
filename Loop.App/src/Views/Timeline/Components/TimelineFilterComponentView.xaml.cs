/*
 * A compiled-XAML filter view that exposes TimelineFilter.All through a Filters property only this
 * class can reassign.
 */
using Loop.Core.Social.Timeline.Models;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Timeline.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimelineFilterComponentView : ContentView
    {
        public IList<TimelineFilter> Filters { get; private set; }

        public TimelineFilterComponentView()
        {
            InitializeComponent();
            // Filters is assigned after InitializeComponent, so it is still null while the XAML
            // loads.
            Filters = TimelineFilter.All;
        }
    }
}
