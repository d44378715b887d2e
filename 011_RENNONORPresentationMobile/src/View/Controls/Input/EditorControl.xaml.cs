using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using System.ComponentModel;
using System.Windows.Input;

namespace RENNONOR.Presentation.Mobile.View.Controls.Input
{	
	/// <summary>
	/// Editor control
	/// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EditorControl : ContentView
	{
		#region Static Properties

		#region PlaceHolderTextPropertyPublic

		/// <summary>
		/// Place holder text property
		/// </summary>
		public static readonly BindableProperty PlaceHolderTextProperty =
			BindableProperty.Create("PlaceHolderText", typeof(string), typeof(EditorControl), null, BindingMode.OneWay);

		/// <summary>
		/// Get or Set place holder text
		/// </summary>
		public string PlaceHolderText
		{
			set { SetValue(PlaceHolderTextProperty, value); }
			get { return (string)GetValue(PlaceHolderTextProperty); }
		}

		#endregion

		#region  TextPropertyPublic

		/// <summary>
		/// Text property
		/// </summary>
		public static readonly BindableProperty TextProperty =
			BindableProperty.Create("Text", typeof(string), typeof(EditorControl), null, BindingMode.TwoWay);

		/// <summary>
		/// Get or Set Text
		/// </summary>
		public string Text
		{
			// Two-way by default, so edits in the inner editor reach the page's bound property
			// without setting a mode. Bindings call SetValue directly and skip this wrapper, so
			// add no logic here.
			set { SetValue(TextProperty, value); }
			get { return (string)GetValue(TextProperty); }
		}

		#endregion

		#region CommandProperty

		/// <summary>
		/// Command property
		/// </summary>
		public static readonly BindableProperty CommandProperty =
			BindableProperty.Create("Command", typeof(ICommand), typeof(EditorControl), null, BindingMode.OneWay);

		/// <summary>
		/// Runs when the frame is tapped. If no command is bound, the tap does nothing.
		/// </summary>
		public ICommand Command
		{
			set { SetValue(CommandProperty, value); }
			get { return (ICommand)GetValue(CommandProperty); }
		}

		#endregion

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes the editor control
		/// </summary>
		public EditorControl()
		{
			// Builds the frame with this control as its binding context, so the inner bindings
			// read these properties, not the page's data.
			InitializeComponent();
		}

		#endregion 
	}
}
