/*
 * A mode screen for a Quick7 MPP receiver that shows its functions as S700V2 values. Start reads
 * the receiver's TX state and picks PlayStation or PC mode before base.Start runs. Each mode loads
 * its own stored function and its own list of allowed functions. The receiver's MPP values are
 * translated to S700V2 values on the way in and back to MPP values when a choice is saved, and the
 * choice goes to the PC or console slot according to DualMode. The console and PC flags and
 * commands are kept here with their own backing fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.S700v2;
using RENNONOR.Core.Products.S700v2.IOMessages.DIAG;
using RENNONOR.Core.Products.S700v2.Quick7MPP;
using RENNONOR.Presentation.Mobile.TB.ViewModel.Mode.S700v2;
using RENNONOR.Presentation.Mobile.TB.ViewModel.Utilities;
using Xamarin.Forms;
using static RENNONOR.Presentation.Mobile.TB.TB_Localization.Localized;
using System.Threading.Tasks;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.ModeViewModel.S700v2.Quick7MPP
{
    using Constants = RENNONOR.Core.Products.S700v2.IOMessages.DIAG.Constants;

    public class ModeQuick7MPPMobileViewModel : ModeS700v2MobileViewModel
    {
        protected QuikMPPRXProduct Quick7MPPProduct { get; set; }

        private bool _isConsoleClicked = false;
        private bool _isPCClicked = false;
        private ICommand _consoleClickedCommand;
        private ICommand _pcClickedCommand;

        public ModeQuick7MPPMobileViewModel()
        {

        }

        /// <summary>
        /// The product must be a QuikMPPRXProduct, because its TXState is read straight after the
        /// cast.
        /// </summary>
        public override Task Start(Product product)
        {

            Quick7MPPProduct = product as QuikMPPRXProduct;

            // The false argument sets the mode, PresetMode and OptionMode without rebuilding the
            // list, so all three are in place before base.Start runs.
            if(Quick7MPPProduct.TXState == Constants.TX_STATE.PLAYSTATION)
                ConsoleCommand(false);
            else
                PCCommand(false);

            return base.Start(product);
        }

        private void ConsoleCommand(bool refreshList)
        {
            IsConsoleClicked = true;
            IsPCClicked = false;

            // Both commands set DualMode before PresetMode, so AllRemappableButtonFunctions and
            // CreateOption use the new mode when the list is rebuilt.
            DualMode = DUAL_MODE.PLAYSTATION;
            // PresetMode comes from the slot the receiver stores for the chosen mode, so switching
            // modes shows that mode's saved function.
            PresetMode = TransformMPPToS700V2(Quick7MPPProduct.ConsoleModeRemappableButtonFunction);
            OptionMode = CreateOption(PresetMode);

            if (refreshList)
                SetPresetModeList();
        }

        private void PCCommand(bool refreshList)
        {
            IsPCClicked = true;
            IsConsoleClicked = false;

            DualMode = DUAL_MODE.PC;
            PresetMode = TransformMPPToS700V2(Quick7MPPProduct.PCModeRemappableButtonFunction);
            OptionMode = CreateOption(PresetMode);

            if (refreshList)
                SetPresetModeList();
        }

        /// <summary>
        /// Each mode offers its own set of functions, translated from MPP values. Any other
        /// DualMode gives null.
        /// </summary>
        protected override List<S700V2_REMAPPABLE_BUTTON_FUNCTION> AllRemappableButtonFunctions()
        {
            return DualMode switch
            {
                DUAL_MODE.PLAYSTATION => TransformMPPToS700V2(Quick7MPPProduct.AllConsoleModeRemappableButtonFunctions),
                DUAL_MODE.PC => TransformMPPToS700V2(Quick7MPPProduct.AllPCModeRemappableButtonFunctions),
                _ => null,
            };
        }

        protected override Option<S700V2_REMAPPABLE_BUTTON_FUNCTION> CreateOption(S700V2_REMAPPABLE_BUTTON_FUNCTION preset)
        {
            // DPAD_TO_AD takes its name from the MPP value. Every other function is named by the
            // base class.
            return preset switch
            {
                S700V2_REMAPPABLE_BUTTON_FUNCTION.DPAD_TO_AD => new Option<S700V2_REMAPPABLE_BUTTON_FUNCTION>()
                {
                    Type = preset,
                    Name = Utilities.Utilities.LocalizedName(MPP_REMAPPABLE_BUTTON_FUNCTION.DPAD_TO_AD)
                },
                _ => base.CreateOption(preset),
            };
        }

        /// <summary>
        /// Unmapped MPP values fall back to REMAPPABLE_BACK_PADDLES, so a single value always
        /// yields a function.
        /// </summary>
        private S700V2_REMAPPABLE_BUTTON_FUNCTION TransformMPPToS700V2(MPP_REMAPPABLE_BUTTON_FUNCTION function)
        {
            return function switch
            {
                MPP_REMAPPABLE_BUTTON_FUNCTION.REMAPPABLE_BACK_PADDLES => S700V2_REMAPPABLE_BUTTON_FUNCTION.REMAPPABLE_BACK_PADDLES,
                MPP_REMAPPABLE_BUTTON_FUNCTION.ACCESS_CONTROLLER_SETTINGS => S700V2_REMAPPABLE_BUTTON_FUNCTION.ACCESS_CONTROLLER_SETTINGS,
                MPP_REMAPPABLE_BUTTON_FUNCTION.TRIGGER_LEVER => S700V2_REMAPPABLE_BUTTON_FUNCTION.TRIGGER_LEVER,
                MPP_REMAPPABLE_BUTTON_FUNCTION.DPAD_TO_AD => S700V2_REMAPPABLE_BUTTON_FUNCTION.DPAD_TO_AD,
                _ => S700V2_REMAPPABLE_BUTTON_FUNCTION.REMAPPABLE_BACK_PADDLES
            };
        }

        private List<S700V2_REMAPPABLE_BUTTON_FUNCTION> TransformMPPToS700V2(List<MPP_REMAPPABLE_BUTTON_FUNCTION> listToTransform)
        {
            // Unlike the single-value form, this form drops unmapped values. For example,
            // TRIGGER_LEVER, an unmapped value and DPAD_TO_AD give a list of TRIGGER_LEVER and
            // DPAD_TO_AD.
            var returnList = new List<S700V2_REMAPPABLE_BUTTON_FUNCTION>();

            listToTransform.ForEach((function) =>
            {
                switch (function)
                {
                    case MPP_REMAPPABLE_BUTTON_FUNCTION.REMAPPABLE_BACK_PADDLES:
                        returnList.Add(S700V2_REMAPPABLE_BUTTON_FUNCTION.REMAPPABLE_BACK_PADDLES);
                        break;
                    case MPP_REMAPPABLE_BUTTON_FUNCTION.ACCESS_CONTROLLER_SETTINGS:
                        returnList.Add(S700V2_REMAPPABLE_BUTTON_FUNCTION.ACCESS_CONTROLLER_SETTINGS);
                        break;
                    case MPP_REMAPPABLE_BUTTON_FUNCTION.TRIGGER_LEVER:
                        returnList.Add(S700V2_REMAPPABLE_BUTTON_FUNCTION.TRIGGER_LEVER);
                        break;
                    case MPP_REMAPPABLE_BUTTON_FUNCTION.DPAD_TO_AD:
                        returnList.Add(S700V2_REMAPPABLE_BUTTON_FUNCTION.DPAD_TO_AD);
                        break;
                    default:
                        break;
                }
            });

            return returnList;
        }

        private MPP_REMAPPABLE_BUTTON_FUNCTION TransformS700V2ToMPP(S700V2_REMAPPABLE_BUTTON_FUNCTION option)
        {
            // This is the reverse of the single-value mapping, with the same
            // REMAPPABLE_BACK_PADDLES fallback for anything unmapped.
            return option switch
            {
                S700V2_REMAPPABLE_BUTTON_FUNCTION.REMAPPABLE_BACK_PADDLES => MPP_REMAPPABLE_BUTTON_FUNCTION.REMAPPABLE_BACK_PADDLES,
                S700V2_REMAPPABLE_BUTTON_FUNCTION.ACCESS_CONTROLLER_SETTINGS => MPP_REMAPPABLE_BUTTON_FUNCTION.ACCESS_CONTROLLER_SETTINGS,
                S700V2_REMAPPABLE_BUTTON_FUNCTION.TRIGGER_LEVER => MPP_REMAPPABLE_BUTTON_FUNCTION.TRIGGER_LEVER,
                S700V2_REMAPPABLE_BUTTON_FUNCTION.DPAD_TO_AD => MPP_REMAPPABLE_BUTTON_FUNCTION.DPAD_TO_AD,
                _ => MPP_REMAPPABLE_BUTTON_FUNCTION.REMAPPABLE_BACK_PADDLES,
            };
        }

        protected override void OnPresetModeChanged(DUAL_MODE mode, Option<S700V2_REMAPPABLE_BUTTON_FUNCTION> newOption)
        {
            // PC writes the PC slot, and any other mode writes the console slot.
            if (mode == DUAL_MODE.PC)
                Quick7MPPProduct.PCModeRemappableButtonFunction = TransformS700V2ToMPP(newOption.Type);
            else
                Quick7MPPProduct.ConsoleModeRemappableButtonFunction = TransformS700V2ToMPP(newOption.Type);
        }

        public override bool IsQuick7
        {
            get
            {
                return true;
            }
        }

        public override string ConsoleText { get => PlatformPlaystation; }

        public override bool IsConsoleClicked
        {
            get
            {
                return _isConsoleClicked;
            }
            // Notification is raised only when the value actually changes, as in the PC flag
            // below.
            set
            {
                if (_isConsoleClicked == value)
                    return;
                _isConsoleClicked = value;
                OnPropertyChanged(nameof(IsConsoleClicked));
            }
        }

        public override bool IsPCClicked
        {
            get
            {
                return _isPCClicked;
            }
            set
            {
                if (_isPCClicked == value)
                    return;
                _isPCClicked = value;
                OnPropertyChanged(nameof(IsPCClicked));
            }
        }

        /// <summary>
        /// The commands are built lazily and cached, and they run this class's private Console and
        /// PC methods with a list rebuild.
        /// </summary>
        public override ICommand ConsoleClickedCommand
        {
            get => _consoleClickedCommand ??= new Command(() =>
            {
                ConsoleCommand(true);
            });
        }

        public override ICommand PCClickedCommand
        {
            get => _pcClickedCommand ??= new Command(() =>
            {
                PCCommand(true);
            });
        }

    }
}
