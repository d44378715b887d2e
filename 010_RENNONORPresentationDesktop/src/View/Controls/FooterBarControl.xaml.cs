/*
 * Declares the binding surface of a footer bar view: a version string, nine boolean visibility
 * flags and ten command slots. Each value is backed by a static BindableProperty registered on
 * FooterBarControl. Each CLR property reads and writes through GetValue and SetValue, so values
 * set in code, in XAML or by a binding share one per-instance store and raise the usual
 * property-changed notifications. Every registration uses BindingMode.OneWay by default, so a
 * bound source pushes values into the control but changes made on the control are not written back
 * to the source.
 */
using System;
using System.Windows.Input;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Presentation.Desktop.Localization;

namespace RENNONOR.Presentation.Desktop.View.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FooterBarControl : ContentView
    {
        /// <summary>
        /// Builds the view from its companion XAML, which the XamlCompilation attribute compiles at
        /// build time so markup errors surface then rather than when the control is first created.
        /// </summary>
        public FooterBarControl()
        {
            // This must stay the first statement, because the elements declared in the XAML do not
            // exist until it has run.
            InitializeComponent();
        }

        /// <summary>
        /// Registered with a null default, so Version reads as null until it is set or bound. The
        /// nameof call keeps the registered name equal to the wrapper's name, which property
        /// lookups by name rely on.
        /// </summary>
        public static readonly BindableProperty VersionProperty = BindableProperty.Create(nameof(Version),typeof(String),typeof(FooterBarControl),null,defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Bindings and XAML call SetValue on VersionProperty directly and bypass this wrapper, so
        /// logic added to the getter or setter would not run for bound values.
        /// </summary>
        public String Version
        {
            // The cast matches the typeof(String) passed to Create. With the null default, it
            // returns null before any value is set.
            get => (String)GetValue(VersionProperty);
            set => SetValue(VersionProperty, value);
        }

        /// <summary>
        /// IsDebugVisible is one of the two flags that start false, so it stays off until a source
        /// sets it true.
        /// </summary>
        public static readonly BindableProperty IsDebugVisibleProperty = BindableProperty.Create(nameof(IsDebugVisible),typeof(Boolean),typeof(FooterBarControl),false,defaultBindingMode: BindingMode.OneWay);

        public Boolean IsDebugVisible
        {
            get => (Boolean)GetValue(IsDebugVisibleProperty);
            set => SetValue(IsDebugVisibleProperty, value);
        }

        /// <summary>
        /// The flags from IsTwitterVisible through IsDiscordVisible all default to true, so an
        /// unbound control reports each of them as visible; a source must push false to turn one
        /// off.
        /// </summary>
        public static readonly BindableProperty IsTwitterVisibleProperty = BindableProperty.Create(nameof(IsTwitterVisible),typeof(Boolean),typeof(FooterBarControl),true,defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// All the flag wrappers share one pattern: an unboxing cast of the stored value, typed by
        /// the Boolean default given to Create.
        /// </summary>
        public Boolean IsTwitterVisible
        {
            get => (Boolean)GetValue(IsTwitterVisibleProperty);
            set => SetValue(IsTwitterVisibleProperty, value);
        }

        public static readonly BindableProperty IsInstagramVisibleProperty = BindableProperty.Create(nameof(IsInstagramVisible),typeof(Boolean),typeof(FooterBarControl),true,defaultBindingMode: BindingMode.OneWay);

        public Boolean IsInstagramVisible
        {
            get => (Boolean)GetValue(IsInstagramVisibleProperty);
            set => SetValue(IsInstagramVisibleProperty, value);
        }

        public static readonly BindableProperty IsFacebookVisibleProperty = BindableProperty.Create(nameof(IsFacebookVisible),typeof(Boolean),typeof(FooterBarControl),true,defaultBindingMode: BindingMode.OneWay);

        public Boolean IsFacebookVisible
        {
            get => (Boolean)GetValue(IsFacebookVisibleProperty);
            set => SetValue(IsFacebookVisibleProperty, value);
        }

        public static readonly BindableProperty IsSnapchatVisibleProperty = BindableProperty.Create(nameof(IsSnapchatVisible),typeof(Boolean),typeof(FooterBarControl),true,defaultBindingMode: BindingMode.OneWay);

        public Boolean IsSnapchatVisible
        {
            get => (Boolean)GetValue(IsSnapchatVisibleProperty);
            set => SetValue(IsSnapchatVisibleProperty, value);
        }

        public static readonly BindableProperty IsTwitchVisibleProperty = BindableProperty.Create(nameof(IsTwitchVisible),typeof(Boolean),typeof(FooterBarControl),true,defaultBindingMode: BindingMode.OneWay);

        public Boolean IsTwitchVisible
        {
            get => (Boolean)GetValue(IsTwitchVisibleProperty);
            set => SetValue(IsTwitchVisibleProperty, value);
        }

        public static readonly BindableProperty IsYouTubeVisibleProperty = BindableProperty.Create(nameof(IsYouTubeVisible),typeof(Boolean),typeof(FooterBarControl),true,defaultBindingMode: BindingMode.OneWay);

        public Boolean IsYouTubeVisible
        {
            get => (Boolean)GetValue(IsYouTubeVisibleProperty);
            set => SetValue(IsYouTubeVisibleProperty, value);
        }

        /// <summary>
        /// IsDiscordVisible is the last of the seven flags that default to true.
        /// </summary>
        public static readonly BindableProperty IsDiscordVisibleProperty = BindableProperty.Create(nameof(IsDiscordVisible),typeof(Boolean),typeof(FooterBarControl),true,defaultBindingMode: BindingMode.OneWay);

        public Boolean IsDiscordVisible
        {
            get => (Boolean)GetValue(IsDiscordVisibleProperty);
            set => SetValue(IsDiscordVisibleProperty, value);
        }

        /// <summary>
        /// IsNewVersionVisible defaults to false like IsDebugVisible, so the control reports it as
        /// hidden until a bound value turns it on.
        /// </summary>
        public static readonly BindableProperty IsNewVersionVisibleProperty = BindableProperty.Create(nameof(IsNewVersionVisible),typeof(Boolean),typeof(FooterBarControl),false,defaultBindingMode: BindingMode.OneWay);

        public Boolean IsNewVersionVisible
        {
            get => (Boolean)GetValue(IsNewVersionVisibleProperty);
            set => SetValue(IsNewVersionVisibleProperty, value);
        }


        /// <summary>
        /// The command slots from TwitterClickedCommand onward all default to null, so reading one
        /// on an unbound control yields null and any caller that executes it has to allow for that.
        /// </summary>
        public static readonly BindableProperty TwitterClickedCommandProperty = BindableProperty.Create(nameof(TwitterClickedCommand),typeof(ICommand),typeof(FooterBarControl),null,defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The wrapper returns whatever ICommand the source supplied. It does not call CanExecute
        /// or Execute itself.
        /// </summary>
        public ICommand TwitterClickedCommand
        {
            get => (ICommand)GetValue(TwitterClickedCommandProperty);
            set => SetValue(TwitterClickedCommandProperty, value);
        }

        public static readonly BindableProperty InstagramClickedCommandProperty = BindableProperty.Create(nameof(InstagramClickedCommand),typeof(ICommand),typeof(FooterBarControl),null,defaultBindingMode: BindingMode.OneWay);

        public ICommand InstagramClickedCommand
        {
            get => (ICommand)GetValue(InstagramClickedCommandProperty);
            set => SetValue(InstagramClickedCommandProperty, value);
        }

        public static readonly BindableProperty FacebookClickedCommandProperty = BindableProperty.Create(nameof(FacebookClickedCommand),typeof(ICommand),typeof(FooterBarControl),null,defaultBindingMode: BindingMode.OneWay);

        public ICommand FacebookClickedCommand
        {
            get => (ICommand)GetValue(FacebookClickedCommandProperty);
            set => SetValue(FacebookClickedCommandProperty, value);
        }

        public static readonly BindableProperty SnapchatClickedCommandProperty = BindableProperty.Create(nameof(SnapchatClickedCommand),typeof(ICommand),typeof(FooterBarControl),null,defaultBindingMode: BindingMode.OneWay);

        public ICommand SnapchatClickedCommand
        {
            get => (ICommand)GetValue(SnapchatClickedCommandProperty);
            set => SetValue(SnapchatClickedCommandProperty, value);
        }

        public static readonly BindableProperty TwitchClickedCommandProperty = BindableProperty.Create(nameof(TwitchClickedCommand),typeof(ICommand),typeof(FooterBarControl),null,defaultBindingMode: BindingMode.OneWay);

        public ICommand TwitchClickedCommand
        {
            get => (ICommand)GetValue(TwitchClickedCommandProperty);
            set => SetValue(TwitchClickedCommandProperty, value);
        }

        public static readonly BindableProperty YouTubeClickedCommandProperty = BindableProperty.Create(nameof(YouTubeClickedCommand),typeof(ICommand),typeof(FooterBarControl),null,defaultBindingMode: BindingMode.OneWay);

        public ICommand YouTubeClickedCommand
        {
            get => (ICommand)GetValue(YouTubeClickedCommandProperty);
            set => SetValue(YouTubeClickedCommandProperty, value);
        }

        /// <summary>
        /// DiscordClickedCommand pairs by name with IsDiscordVisible, but the two are registered
        /// independently, so setting one has no effect on the other.
        /// </summary>
        public static readonly BindableProperty DiscordClickedCommandProperty = BindableProperty.Create(nameof(DiscordClickedCommand),typeof(ICommand),typeof(FooterBarControl),null,defaultBindingMode: BindingMode.OneWay);

        public ICommand DiscordClickedCommand
        {
            get => (ICommand)GetValue(DiscordClickedCommandProperty);
            set => SetValue(DiscordClickedCommandProperty, value);
        }

        /// <summary>
        /// SettingsClickedCommand has no matching visibility flag among these properties, unlike
        /// the seven per-link commands above it.
        /// </summary>
        public static readonly BindableProperty SettingsClickedCommandProperty = BindableProperty.Create(nameof(SettingsClickedCommand),typeof(ICommand),typeof(FooterBarControl),null,defaultBindingMode: BindingMode.OneWay);

        public ICommand SettingsClickedCommand
        {
            get => (ICommand)GetValue(SettingsClickedCommandProperty);
            set => SetValue(SettingsClickedCommandProperty, value);
        }

        /// <summary>
        /// ShowDiagnosticsClickedCommand likewise has no flag of its own among these properties,
        /// even though IsDebugVisible exists.
        /// </summary>
        public static readonly BindableProperty ShowDiagnosticsClickedCommandProperty = BindableProperty.Create(nameof(ShowDiagnosticsClickedCommand),typeof(ICommand),typeof(FooterBarControl),null,defaultBindingMode: BindingMode.OneWay);

        public ICommand ShowDiagnosticsClickedCommand
        {
            get => (ICommand)GetValue(ShowDiagnosticsClickedCommandProperty);
            set => SetValue(ShowDiagnosticsClickedCommandProperty, value);
        }

        /// <summary>
        /// NewVersionClickedCommand is the last of the ten command registrations. Like the others,
        /// it takes a null default and OneWay mode.
        /// </summary>
        public static readonly BindableProperty NewVersionClickedCommandProperty = BindableProperty.Create(nameof(NewVersionClickedCommand),typeof(ICommand),typeof(FooterBarControl),null,defaultBindingMode: BindingMode.OneWay);

        public ICommand NewVersionClickedCommand
        {
            get => (ICommand)GetValue(NewVersionClickedCommandProperty);
            set => SetValue(NewVersionClickedCommandProperty, value);
        }
    }
}
