/*
 * Shows a connection state as a coloured box: green when IsConnected is true, red otherwise. When
 * IsConnected changes and Blink is true, the box pulses its opacity on the main thread for a
 * while, then restores full opacity and sets the colour. When Blink is false, only the colour is
 * set.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.View.Controls.BoxViewControls
{
	public class BoxViewBlink : Xamarin.Forms.BoxView
	{
		private const int SECS_TO_BLINK = 3000;
		private const uint TIME_BETWEEN_BLINK = 500;
		private const string BLINK_ANIMATION = "BlinkingBoxViewBlink";
		public static readonly BindableProperty BlinkProperty =
				BindableProperty.Create("Blink", typeof(bool), typeof(BoxViewBlink), true, BindingMode.OneWay);

		public static readonly BindableProperty IsConnectedProperty =
				BindableProperty.Create("IsConnected", typeof(bool), typeof(BoxViewBlink),
					propertyChanged: OnIsConnectedPropertyChanged, defaultValue: false, defaultBindingMode: BindingMode.TwoWay);

		/// <summary>
		/// Static, so it holds whichever instance last raised an IsConnected change and is shared
		/// by all instances.
		/// </summary>
		public static BoxViewBlink _boxViewBlink;
		public bool Blink
		{
			get { return (bool)this.GetValue(BlinkProperty); }
			set { this.SetValue(BlinkProperty, value); }
		}

		public bool IsConnected
		{
			get { return (bool)this.GetValue(IsConnectedProperty); }
			set { this.SetValue(IsConnectedProperty, value); }
		}

		public BoxViewBlink()
		{
			SetBackgroundColor(this);
		}

		/// <summary>
		/// Called by the bindable property system after IsConnected changes, so the colour always
		/// follows the new value, either at once or after the blink ends.
		/// </summary>
		public static void OnIsConnectedPropertyChanged(BindableObject obj, object oldValue, object newValue)
		{
			_boxViewBlink = (BoxViewBlink)obj;

			if (_boxViewBlink == null)
				return;

			if (_boxViewBlink.Blink)
				_boxViewBlink.SetBlinking();
			else
				_boxViewBlink.SetBackgroundColor(_boxViewBlink);
		}

		private void SetBlinking()
		{
			Device.BeginInvokeOnMainThread(async () =>
			{
				this.StartBlinking();
				// Task.Delay reads 3000 as milliseconds, so the pulse lasts three seconds, about
				// six 500 ms cycles.
				await Task.Delay(SECS_TO_BLINK);
				this.StopBlinking();
				SetBackgroundColor(this);
			});
		}

		private void SetBackgroundColor(VisualElement visualElement)
		{
			BoxViewBlink box = (BoxViewBlink)visualElement;
			if (box == null)
				return;
			box.BackgroundColor = box.IsConnected ? Color.Green : Color.Red;
		}

		private void StartBlinking()
		{
			Animation blink = new Animation(d => Opacity = d, 0, 1, Easing.SinInOut);
			// Ramps opacity from 0 to 1 every 500 ms at a 16 ms frame rate; because the repeat
			// callback returns true, it loops until StopBlinking aborts it by name.
			this.Animate(BLINK_ANIMATION, blink, 16, TIME_BETWEEN_BLINK, repeat: () => true);
		}

		private void StopBlinking()
		{
			this.AbortAnimation(BLINK_ANIMATION);
			this.CancelAnimations();
			// Aborting can leave the opacity partway through a ramp, so it is reset to fully
			// visible.
			this.Opacity = 1;
		}
	}
}
