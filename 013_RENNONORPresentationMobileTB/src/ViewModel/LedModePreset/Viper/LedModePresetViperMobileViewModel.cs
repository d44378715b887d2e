using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Listeners;
using RENNONOR.Core.Products.Viper;
using RENNONOR.Core.Services.Navigation;
using RENNONOR.Presentation.Mobile.TB.TB_Localization;
using RENNONOR.Presentation.Mobile.ViewModel;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.LedModePreset.Viper
{
    public class LedModePresetViperMobileViewModel : MobileProductViewModel, IPresetSettingsListener<LED_MODE>
    {

        private ViperProduct ViperProduct { get; set; }

        private ObservableCollection<Option<LED_MODE>> _PresetModeList;
        private ICommand _presetClickedCommand;
        private ICommand _backClickedCommand;

	public LED_MODE PresetMode {
		get {
			return ViperProduct.LEDMode;
		}
		set {
			ViperProduct.LEDMode = value;
			OnPropertyChanged ("PresetMode");
		}
	}

	public Option<LED_MODE> OptionMode {
		get;
		set;
	}

        public ObservableCollection<Option<LED_MODE>> PresetModeList
        {
            get { return _PresetModeList; }
            set { 
                _PresetModeList = value;
                OnPropertyChanged("PresetModeList");
            }
        }

	public ICommand PresetClickedCommand {
		get {
			return _presetClickedCommand ?? (_presetClickedCommand = new Command<Option<LED_MODE>> ((args) => {
				this.OnPresetModeChanged(args);
			}));
		}
	}

	public ICommand BackClickedCommand {
		get {
			return _backClickedCommand ?? (_backClickedCommand = new Command (() => {
				MobileNavigation.GoBack ();
			}));
		}
	}


	public LedModePresetViperMobileViewModel()
	{
		PresetModeList = new ObservableCollection<Option<LED_MODE>>();
	}

	public override async Task Start(Product product)
	{
		ViperProduct = product as ViperProduct;
		if (PresetModeList.Count == 0)
		{
			SetPresetModeList();
		}
		await base.Start(product);
	}

	private Option<LED_MODE> GetSelectedLedMode()
	{
		return PresetModeList.FirstOrDefault(s => s.Type == PresetMode);
	}

	public Option<LED_MODE> GetLedMode(LED_MODE mode)
	{
		return PresetModeList.FirstOrDefault(s => s.Type == mode);
	}

	public void SetPresetModeList()
	{
		PresetModeList.Clear();
		PresetModeList.Add(new Option<LED_MODE>() { Name = Localized.Normal, Type = LED_MODE.LED_MODE_NORMAL});
		PresetModeList.Add(new Option<LED_MODE>() { Name = Localized.Stealth, Type = LED_MODE.LED_MODE_STEALTH });
		PresetModeList.Add(new Option<LED_MODE>() { Name = Localized.AudioMeter, Type = LED_MODE.LED_MODE_AUDIOMTR, IsLastItem = true });

		var selectedMode = GetSelectedLedMode();
		if (selectedMode == null)
		{
			return;
		}
		selectedMode.IsSelected = true;
		OptionMode = selectedMode;
		PresetMode = OptionMode.Type;	
	}

	public void OnPresetModeChanged(LED_MODE mode)
	{
		Logger.D($"OnPresetLedModeChanged: {mode}");
	}

	public void OnPresetModeChanged(Option<LED_MODE> option)
	{
		if (option.Type == PresetMode) return;

		OnPresetModeChanged(option.Type);
	    GetSelectedLedMode().IsSelected = false;
		PresetMode = option.Type;
		OptionMode = option;
	    GetSelectedLedMode().IsSelected = true;
	}

	public void OnPresetModeEdited(Option<LED_MODE> mode)
	{
	}
    }
}
