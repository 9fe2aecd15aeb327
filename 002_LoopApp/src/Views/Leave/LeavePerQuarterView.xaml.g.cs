#pragma warning disable 1591

namespace Loop.App.Views.Leave {
    
    
    public partial class LeavePerQuarterView : global::Xamarin.Forms.ContentView {
        
        public static global::Xamarin.Forms.BindableProperty ModelProperty = global::Xamarin.Forms.BindableProperty.Create(propertyName: "Model", returnType: typeof(Core.Roster.Models.Leave.LeavePerQuarterModel), declaringType: typeof(LeavePerQuarterView), defaultValue: null, propertyChanged: OnLeavePerQuarterModelPropertyChanged);
        
        private void __InitComponentRuntime() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(LeavePerQuarterView));
            LeavePerQuarterViewControl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ContentView>(this, "LeavePerQuarterViewControl");
            FirstBoxView = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.BoxView>(this, "FirstBoxView");
            SecondBoxView = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.BoxView>(this, "SecondBoxView");
            ThirdBoxView = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.BoxView>(this, "ThirdBoxView");
            FourthBoxView = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.BoxView>(this, "FourthBoxView");
        }
    }
}

#pragma warning restore 1591
