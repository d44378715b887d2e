/*
 * Builds a small label from a plain span, optionally followed by an underlined italic span, and
 * opens ClickableUrl through the injected IWebBrowser when the label is tapped. Changing
 * NormalText or ClickableText rebuilds the whole formatted text and swaps the tap recognizer.
 * ClickableUrl is read only at tap time, so changing it needs no rebuild.
 */
using System;

using Xamarin.Forms;

using RENNONOR.Core.Services.WebBrowsing;

namespace RENNONOR.Presentation.Desktop.View.Controls
{
    public class CustomClickableLabel : Label
    {
        /// <summary>
        /// Browser service that the tap handler calls; the constructor does not check it for null.
        /// </summary>
        private readonly IWebBrowser _webBrowserManager;
        /// <summary>
        /// The recognizer this control added itself, so a rebuild removes exactly that one and
        /// leaves any other recognizers in place; it is null while there is no clickable span.
        /// </summary>
        private TapGestureRecognizer _tapGestureRecognizer;

        public CustomClickableLabel(IWebBrowser webBrowserManager)
        {
            _webBrowserManager = webBrowserManager;

            Padding = new Thickness(2.0);

            TextColor = Color.White;
            CharacterSpacing = 0;
            HorizontalOptions = LayoutOptions.Start;
            VerticalOptions = LayoutOptions.Center;
        }

        public string NormalText
        {
            get => (string)GetValue(NormalTextProperty);
            set => SetValue(NormalTextProperty, value);
        }

        public string ClickableText
        {
            get => (string)GetValue(ClickableTextProperty);
            set => SetValue(ClickableTextProperty, value);
        }

        public string ClickableUrl
        {
            get => (string)GetValue(ClickableUrlProperty);
            set => SetValue(ClickableUrlProperty, value);
        }

        /// <summary>
        /// Both text properties share one change callback, so setting either one rebuilds
        /// everything. Their default is an empty string, so the callback does not run until a
        /// different value is set.
        /// </summary>
        public static readonly BindableProperty NormalTextProperty = BindableProperty.Create("NormalText", typeof(string), typeof(CustomClickableLabel), string.Empty, propertyChanged: OnFormattedTextChanged);
        public static readonly BindableProperty ClickableTextProperty = BindableProperty.Create("ClickableText", typeof(string), typeof(CustomClickableLabel), string.Empty, propertyChanged: OnFormattedTextChanged);
        /// <summary>
        /// This property has no change callback, because the tap handler reads the current URL when
        /// the tap happens.
        /// </summary>
        public static readonly BindableProperty ClickableUrlProperty = BindableProperty.Create("ClickableUrl", typeof(string), typeof(CustomClickableLabel), string.Empty);

        private static void OnFormattedTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            CustomClickableLabel control = (CustomClickableLabel)bindable;
            control.UpdateFormattedText();
        }

        private void UpdateFormattedText()
        {
            // The old recognizer must be removed first; otherwise every rebuild would add another
            // handler, and a single tap would open the browser several times.
            if (_tapGestureRecognizer != null)
            {
                GestureRecognizers.Remove(_tapGestureRecognizer);
                _tapGestureRecognizer = null;
            }

            FormattedString formattedText = new FormattedString();
            formattedText.Spans.Add(new Span
            {
                FontFamily = "OpenRegular",
                FontSize = 9.0,
                TextDecorations = TextDecorations.None,
                Text = NormalText,
            });

            // For example, NormalText "Read" and ClickableText "more" produce "Read" + " more"
            // with a recognizer attached. An empty ClickableText produces only the plain span and
            // no recognizer.
            if (!string.IsNullOrEmpty(ClickableText))
            {
                TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
                // The recognizer sits on the whole label, so a tap on the plain part also opens
                // the URL. An empty URL makes the tap do nothing.
                tapGestureRecognizer.Tapped += async (sender, e) =>
                {
                    if (!string.IsNullOrEmpty(ClickableUrl))
                    {
                        await _webBrowserManager.OpenWebBrowser(ClickableUrl);
                    }
                };

                // The leading space separates this span from the normal text. No FontFamily is
                // set, so it keeps the label's font.
                Span spanClickable = new Span
                {
                    FontSize = 9.0,
                    FontAttributes = FontAttributes.Italic,
                    TextDecorations = TextDecorations.Underline,
                    Text = " " + ClickableText,
                };
                formattedText.Spans.Add(spanClickable);

                GestureRecognizers.Add(tapGestureRecognizer);
                _tapGestureRecognizer = tapGestureRecognizer;
            }
            FormattedText = formattedText;
        }
    }
}
