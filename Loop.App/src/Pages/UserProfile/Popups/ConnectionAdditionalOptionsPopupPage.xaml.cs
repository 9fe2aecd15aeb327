/*
 * Popup page, derived from BasePopupPage, whose layout comes from its paired XAML, compiled ahead
 * of time by the attribute; the constructor only loads that markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Interfaces.Animations;
using Loop.App.Animations;
using Loop.App.Styling;
using Loop.App.Utilities;
using Loop.App.ViewModels.UserProfile.Popups;
using Loop.Core.Social.Dto;
using System.Runtime;
using Loop.Framework.Commands;

namespace Loop.App.Pages.UserProfile.Popups {
	[global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
	public partial class ConnectionAdditionalOptionsPopupPage : BasePopupPage {
		public ConnectionAdditionalOptionsPopupPage() {
			// Builds the controls declared in the XAML, so it must run before any code reads them.
			this.InitializeComponent();
		}
	}
}
