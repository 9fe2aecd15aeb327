#pragma warning disable 1591

namespace Loop.App.Views.Leave {
    
    
    public partial class LeavePerQuarterView : global::Xamarin.Forms.ContentView {
        
        private void __InitComponentRuntime() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(LeavePerQuarterView));
            LeavePerQuarterViewControl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Loop.App.Views.Leave.LeavePerQuarterView>(this, "LeavePerQuarterViewControl");
            FirstBoxView = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.BoxView>(this, "FirstBoxView");
            SecondBoxView = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.BoxView>(this, "SecondBoxView");
            ThirdBoxView = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.BoxView>(this, "ThirdBoxView");
            FourthBoxView = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.BoxView>(this, "FourthBoxView");
        }
    }
}

#pragma warning restore 1591
