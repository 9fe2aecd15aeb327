/*
 * A Xamarin.Forms content view for one CallOutTime that exposes a boolean flag and six
 * asynchronous commands as bindable properties, so a hosting page can bind its own handlers and
 * settings. Each command takes a CallOutTime argument. All values live in the bindable-property
 * store, and each CLR property reads or writes that store through GetValue and SetValue.
 */
using Loop.Core.Roster.Models.CallOuts;
using Loop.Framework.Commands;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.CallOuts
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EditCallOutTimeView : ContentView
	{
		/// <summary>
		/// The default is true, so a host that never sets this flag reads true. The registered name
		/// comes from nameof, which keeps it matched to the CLR wrapper that XAML bindings resolve
		/// against.
		/// </summary>
		public static readonly BindableProperty UseDefaultRateAndReasonProperty = BindableProperty.Create(nameof(UseDefaultRateAndReason), typeof(bool), typeof(EditCallOutTimeView), true);

		/// <summary>
		/// No default value is given, so an unbound command reads as null and callers must allow
		/// for that.
		/// </summary>
		public static readonly BindableProperty ShowRatesCommandProperty = BindableProperty.Create(nameof(ShowRatesCommand), typeof(IAsyncCommand<CallOutTime>), typeof(EditCallOutTimeView));

		public static readonly BindableProperty StartTimeChangedCommandProperty = BindableProperty.Create(nameof(StartTimeChangedCommand), typeof(IAsyncCommand<CallOutTime>), typeof(EditCallOutTimeView));

		public static readonly BindableProperty EndTimeChangedCommandProperty = BindableProperty.Create(nameof(EndTimeChangedCommand), typeof(IAsyncCommand<CallOutTime>), typeof(EditCallOutTimeView));

		public static readonly BindableProperty ShowReasonsCommandProperty = BindableProperty.Create(nameof(ShowReasonsCommand), typeof(IAsyncCommand<CallOutTime>), typeof(EditCallOutTimeView));

		public static readonly BindableProperty RemoveCallOutTimeCommandProperty = BindableProperty.Create(nameof(RemoveCallOutTimeCommand), typeof(IAsyncCommand<CallOutTime>), typeof(EditCallOutTimeView));

		public static readonly BindableProperty SaveCallOutTimeCommandProperty = BindableProperty.Create(nameof(SaveCallOutTimeCommand), typeof(IAsyncCommand<CallOutTime>), typeof(EditCallOutTimeView));


		public EditCallOutTimeView ()
		{
			// This builds the view's elements from its XAML, which XamlCompilation compiles at
			// build time. It must run before any named element is used.
			InitializeComponent ();
		}


		public bool UseDefaultRateAndReason
		{
			// The unboxing cast cannot fail because the property is registered as bool with a bool
			// default.
			get { return (bool) GetValue( UseDefaultRateAndReasonProperty ); }
			set { SetValue( UseDefaultRateAndReasonProperty, value ); }
		}

		public IAsyncCommand<CallOutTime> StartTimeChangedCommand
		{
			// Bindings set values through the BindableProperty directly, not through this wrapper,
			// so logic added to these accessors would not run on bound updates.
			get { return (IAsyncCommand<CallOutTime>) GetValue( StartTimeChangedCommandProperty ); }
			set { SetValue( StartTimeChangedCommandProperty, value ); }
		}

		public IAsyncCommand<CallOutTime> EndTimeChangedCommand
		{
			get { return (IAsyncCommand<CallOutTime>) GetValue( EndTimeChangedCommandProperty ); }
			set { SetValue( EndTimeChangedCommandProperty, value ); }
		}

		public IAsyncCommand<CallOutTime> ShowRatesCommand
		{
			get { return (IAsyncCommand<CallOutTime>) GetValue( ShowRatesCommandProperty ); }
			set { SetValue( ShowRatesCommandProperty, value ); }
		}

		public IAsyncCommand<CallOutTime> ShowReasonsCommand
		{
			get { return (IAsyncCommand<CallOutTime>) GetValue( ShowReasonsCommandProperty ); }
			set { SetValue( ShowReasonsCommandProperty, value ); }
		}

		public IAsyncCommand<CallOutTime> RemoveCallOutTimeCommand
		{
			get { return (IAsyncCommand<CallOutTime>) GetValue( RemoveCallOutTimeCommandProperty ); }
			set { SetValue( RemoveCallOutTimeCommandProperty, value ); }
		}

		public IAsyncCommand<CallOutTime> SaveCallOutTimeCommand
		{
			get { return (IAsyncCommand<CallOutTime>) GetValue( SaveCallOutTimeCommandProperty ); }
			set { SetValue( SaveCallOutTimeCommandProperty, value ); }
		}

	}
}
