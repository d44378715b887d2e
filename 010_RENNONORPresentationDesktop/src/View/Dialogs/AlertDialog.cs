/*
 * Builds a Xamarin.Forms alert dialog whose bindable properties push text, visibility and a
 * release-note list into controls named in its XAML. Each text property has a change callback that
 * copies the new value into the matching label or button, turning null into an empty string. Two
 * visibility flags toggle the secondary button and the whole view. Assigning a release-note list
 * rebuilds the text area as a header label followed by one clickable label per row, and every row
 * label shares a web browser resolved from the service locator. The input, placeholder, edit-text
 * and the text-area and input visibility properties have no change callback here.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Products;
using RENNONOR.Core.Services.WebBrowsing;
using RENNONOR.Presentation.Desktop.Localization;
using RENNONOR.Presentation.Desktop.Services.Dialog;
using RENNONOR.Presentation.Desktop.View.Controls;

namespace RENNONOR.Presentation.Desktop.View.Dialogs
{

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AlertDialog : ICustomAlertDialogProperties
{
    /// <summary>
    /// The command properties have no default value and no change callback, so each stays null
    /// until it is assigned or bound.
    /// </summary>
    public static readonly BindableProperty OkClickedCommandProperty = BindableProperty.Create(nameof(OkClickedCommand), typeof(ICommand), typeof(AlertDialog));

    public static readonly BindableProperty SecondaryClickedCommandProperty = BindableProperty.Create(nameof(SecondaryClickedCommand), typeof(ICommand), typeof(AlertDialog));

    public static readonly BindableProperty EasterEggsClickedCommandProperty = BindableProperty.Create(nameof(EasterEggsClickedCommand), typeof(ICommand), typeof(AlertDialog));

    /// <summary>
    /// Text properties default to null and bind two-way. Their callbacks mirror each change onto a
    /// named control instead of relying on XAML bindings.
    /// </summary>
    public static readonly BindableProperty BodyTxtProperty = BindableProperty.Create(nameof(BodyTxt), typeof(string), typeof(AlertDialog), null, BindingMode.TwoWay, null, OnBodyTxtChanged);

    public static readonly BindableProperty CaptionTxtProperty = BindableProperty.Create(nameof(CaptionTxt), typeof(string), typeof(AlertDialog), null, BindingMode.TwoWay, null, CaptionTxtChanged);

    public static readonly BindableProperty HeaderTxtProperty = BindableProperty.Create(nameof(HeaderTxt), typeof(string), typeof(AlertDialog), null, BindingMode.TwoWay, null, OnHeaderTxtChanged);

    public static readonly BindableProperty OkTxtProperty = BindableProperty.Create(nameof(OkTxt), typeof(string), typeof(AlertDialog), null, BindingMode.TwoWay, null, OnOkTxtChanged);

    public static readonly BindableProperty SecondaryTxtProperty = BindableProperty.Create(nameof(SecondaryTxt), typeof(string), typeof(AlertDialog), null, BindingMode.TwoWay, null, OnSecondaryTxtChanged);

    /// <summary>
    /// The list property uses the same two-way setup. Its callback rebuilds the text area's content
    /// rather than setting a single Text value.
    /// </summary>
    public static readonly BindableProperty TextAreaTxtProperty = BindableProperty.Create(nameof(TextAreaTxt), typeof(List<ReleaseNoteRow>), typeof(AlertDialog), null, BindingMode.TwoWay, null, OnTextAreaChanged);

    public static readonly BindableProperty InputTxtProperty = BindableProperty.Create(nameof(InputTxt), typeof(string), typeof(AlertDialog), null, BindingMode.TwoWay);

    public static readonly BindableProperty InputTxtPlaceholderProperty = BindableProperty.Create(nameof(InputTxtPlaceholder), typeof(string), typeof(AlertDialog));

    public static readonly BindableProperty EditTxtProperty = BindableProperty.Create(nameof(EditTxt), typeof(string), typeof(AlertDialog));

    /// <summary>
    /// Defaults to true, so the secondary button counts as shown unless this is set to false.
    /// </summary>
    public static readonly BindableProperty IsSecondaryButtonVisibleProperty = BindableProperty.Create(nameof(IsSecondaryButtonVisible), typeof(bool), typeof(AlertDialog), true, BindingMode.TwoWay, null, OnSecondaryVisibleChanced);

    /// <summary>
    /// Defaults to false. The callback copies each change onto the view's own IsVisible.
    /// </summary>
    public static readonly BindableProperty IsAlertDialogVisibleProperty = BindableProperty.Create(nameof(IsAlertDialogVisible), typeof(bool), typeof(AlertDialog), false, BindingMode.TwoWay, null, OnIsAlertDialogVisibleChanged);

    public static readonly BindableProperty IsTextAreaTxtVisibleProperty = BindableProperty.Create(nameof(IsTextAreaTxtVisible), typeof(bool), typeof(AlertDialog), false, BindingMode.TwoWay);

    public static readonly BindableProperty IsInputTxtVisibleProperty = BindableProperty.Create(nameof(IsInputTxtVisible), typeof(bool), typeof(AlertDialog), false, BindingMode.TwoWay);

    public AlertDialog()
    {
        // The change callbacks write to named controls such as bodyTxt and frameTextArea, which
        // exist only after InitializeComponent has run.
        InitializeComponent();
    }

    #region Commands

    public ICommand OkClickedCommand
    {
        get => (ICommand)GetValue(OkClickedCommandProperty);
        set => SetValue(OkClickedCommandProperty, value);
    }

    public ICommand SecondaryClickedCommand
    {
        get => (ICommand)GetValue(SecondaryClickedCommandProperty);
        set => SetValue(SecondaryClickedCommandProperty, value);
    }

    public ICommand EasterEggsClickedCommand
    {
        get => (ICommand)GetValue(EasterEggsClickedCommandProperty);
        set => SetValue(EasterEggsClickedCommandProperty, value);
    }

    #endregion Commands

    #region Bindable Properties

    public string BodyTxt
    {
        get => (string)GetValue(BodyTxtProperty);
        set => SetValue(BodyTxtProperty, value);
    }

    private static void OnBodyTxtChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var dialog = (AlertDialog)bindable;
        // A null value becomes an empty string, so clearing BodyTxt blanks the label instead of
        // assigning null to it. The other text callbacks use the same rule.
        var newText = newValue == null ? string.Empty : newValue.ToString();
        dialog.bodyTxt!.Text = newText!;
    }

    public string CaptionTxt
    {
        get => (string)GetValue(CaptionTxtProperty);
        set => SetValue(CaptionTxtProperty, value);
    }

    private static void CaptionTxtChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var dialog = (AlertDialog)bindable;
        var newText = newValue == null ? string.Empty : newValue.ToString();
        dialog.captionTxt!.Text = newText!;
    }

    public string HeaderTxt
    {
        get => (string)GetValue(HeaderTxtProperty);
        set => SetValue(HeaderTxtProperty, value);
    }

    private static void OnHeaderTxtChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var dialog = (AlertDialog)bindable;
        var newText = newValue == null ? string.Empty : newValue.ToString();
        dialog.headerTxt!.Text = newText!;
    }

    public string OkTxt
    {
        get => (string)GetValue(OkTxtProperty);
        set => SetValue(OkTxtProperty, value);
    }

    private static void OnOkTxtChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var dialog = (AlertDialog)bindable;
        var newText = newValue == null ? string.Empty : newValue.ToString();
        dialog.okTxtButton!.Text = newText!;
    }

    public string SecondaryTxt
    {
        get => (string)GetValue(SecondaryTxtProperty);
        set => SetValue(SecondaryTxtProperty, value);
    }

    private static void OnSecondaryTxtChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var dialog = (AlertDialog)bindable;
        var newText = newValue == null ? string.Empty : newValue.ToString();
        dialog.secondaryTxtButton!.Text = newText!;
    }

    public List<ReleaseNoteRow> TextAreaTxt
    {
        get => (List<ReleaseNoteRow>)GetValue(TextAreaTxtProperty);
        set => SetValue(TextAreaTxtProperty, value);
    }

    private static void OnTextAreaChanged(BindableObject bindable, object oldValue, object newValue)
    {
        // If the bindable is not an AlertDialog, the callback does nothing.
        if (!(bindable is AlertDialog dialog))
            return;

        // A null value or any other type returns early, so setting TextAreaTxt to null leaves the
        // previously built content in the frame.
        if (!(newValue is List<ReleaseNoteRow> itemSource))
            return;

        // Spacing of 0 stacks the rows without gaps. The header's 8-unit bottom margin is the only
        // space between the header and the first row.
        StackLayout layout = new StackLayout
        {
            Spacing = 0
        };

        // The browser is resolved once per rebuild and passed to every row label. The header gets
        // none.
        IWebBrowser webBrowser = RENNONORLocator.Instance.Resolve<IWebBrowser>();

        // The header is added first, so an empty list still produces a layout that holds just the
        // header.
        dialog.CreateHeaderLabel(layout);

        // Rows are added in list order. For example, a three-row list gives four children: the
        // header plus three row labels.
        foreach (ReleaseNoteRow release in itemSource)
        {
            dialog.CreateItemLabel(layout, release, webBrowser);
        }

        // Replacing Content discards the earlier layout, so each new list replaces the displayed
        // rows instead of appending to them.
        dialog.frameTextArea!.Content = layout;
    }

    private void CreateHeaderLabel(StackLayout layout)
    {
        // The header is given a null browser and only NormalText, set to the localized update
        // text, with no clickable part.
        CustomClickableLabel header = new CustomClickableLabel(null)
        {
            NormalText = Localized.UpdateText,
            Margin = new Thickness(0, 0, 0, 8)
        };
        layout.Children.Add(header);
    }

    private void CreateItemLabel(StackLayout layout, ReleaseNoteRow releaseNote, IWebBrowser webBrowser)
    {
        // Each row supplies plain text, a link caption and a target URL. The shared browser is
        // passed to the label's constructor.
        CustomClickableLabel text = new CustomClickableLabel(webBrowser)
        {
            NormalText = releaseNote.ReleaseTextRow,
            ClickableText = releaseNote.ReleaseLinkName,
            ClickableUrl = releaseNote.ReleaseLink,
        };
        layout.Children.Add(text);
    }

    public string InputTxt
    {
        get => (string)GetValue(InputTxtProperty);
        // The value is trimmed when set through this property, and a null value stays null because
        // of the null-conditional call. For example, "  abc " is stored as "abc".
        set => SetValue(InputTxtProperty, value?.Trim());
    }

    public string InputTxtPlaceholder
    {
        get => (string)GetValue(InputTxtPlaceholderProperty);
        set => SetValue(InputTxtPlaceholderProperty, value);
    }

    public string EditTxt
    {
        get => (string)GetValue(EditTxtProperty);
        set => SetValue(EditTxtProperty, value);
    }

    public bool IsSecondaryButtonVisible
    {
        get => (bool)GetValue(IsSecondaryButtonVisibleProperty);
        set => SetValue(IsSecondaryButtonVisibleProperty, value);
    }

    private static void OnSecondaryVisibleChanced(BindableObject bindable, object oldValue, object newValue)
    {
        var dialog = (AlertDialog)bindable;
        // The property is declared as bool, so newValue can be unboxed directly. Setting it to
        // false hides the secondary button.
        dialog.secondaryTxtButton!.IsVisible = (bool)newValue;
    }

    public bool IsAlertDialogVisible
    {
        get => (bool)GetValue(IsAlertDialogVisibleProperty);
        set => SetValue(IsAlertDialogVisibleProperty, value);
    }

    public bool IsTextAreaTxtVisible
    {
        get => (bool)GetValue(IsTextAreaTxtVisibleProperty);
        set => SetValue(IsTextAreaTxtVisibleProperty, value);
    }

    public bool IsInputTxtVisible
    {
        get => (bool)GetValue(IsInputTxtVisibleProperty);
        set => SetValue(IsInputTxtVisibleProperty, value);
    }

    private static void OnIsAlertDialogVisibleChanged(BindableObject bindable, object oldValue, object newValue)
    {
        // The type pattern casts to AlertDialog. The view's own IsVisible then follows the flag,
        // so setting IsAlertDialogVisible to false hides the whole dialog.
        if (bindable != null)
        {
            if (bindable is AlertDialog contentView)
            {
                contentView.IsVisible = (bool)newValue;
            }
        }
    }

    #endregion Bindable Properties
}
}
