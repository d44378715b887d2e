/*
 * Android renderer for the shared custom label; it turns on inter-word justification when the
 * label's JustifyText is set.
 */
using Android.App;
using Android.Content;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using RENNONOR.Presentation.Mobile.View.Renderers;
using RENNONOR.Platform.Android.Renderers;

[assembly: ExportRenderer(typeof(CustomLabelRenderer), typeof(RENNONORCustomLabelRenderer))]

namespace RENNONOR.Platform.Android.Renderers
{
	public class RENNONORCustomLabelRenderer : LabelRenderer
	{
		public RENNONORCustomLabelRenderer(Context context)
			: base(context)
		{
			
		}

		protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
		{
			base.OnElementChanged(e);

			if (Control == null)
			{
				return;
			}

			// Only the first attachment of a new element is handled; element swaps and detachment
			// leave the alignment unchanged.
			if (e.OldElement != null || e.NewElement == null)
			{
				return;
			}

			var customTilteLable = (CustomLabelRenderer)e.NewElement;

			SetTextAlignment(customTilteLable.JustifyText);
		}

		private void SetTextAlignment(bool justifyText)
		{
			// Justification is only switched on here and never reset, so a false JustifyText keeps
			// the control's default alignment.
			if (justifyText)
			{
				Control.JustificationMode = global::Android.Text.JustificationMode.InterWord;
			}
		}

	}
}
