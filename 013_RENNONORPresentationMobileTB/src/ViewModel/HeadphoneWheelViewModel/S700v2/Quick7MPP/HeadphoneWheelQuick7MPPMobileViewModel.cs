using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.S700v2;
using RENNONOR.Core.Products.S700v2.IOMessages.DIAG;
using RENNONOR.Core.Products.S700v2.Quick7MPP;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HeadphoneWheel.S700v2;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.HeadphoneWheelViewModel.S700v2.Quick7MPP
{
    using Constants = RENNONOR.Core.Products.S700v2.IOMessages.DIAG.Constants;

    public class HeadphoneWheelQuick7MPPMobileViewModel : HeadphoneWheelS700v2MobileViewModel
    {
        protected QuikMPPRXProduct Quick7MPPProduct { get; set; }
        public HeadphoneWheelQuick7MPPMobileViewModel() : base()
        {
        }

        public override Task Start(Product product)
        {
            Quick7MPPProduct = product as QuikMPPRXProduct;

            if (Quick7MPPProduct.TXState == Constants.TX_STATE.ACTIVE)
            {
                ConsoleCommand(false);
            }
            else
            {
                PCCommand(false);
            }

            return base.Start(product);
        }

        private void ConsoleCommand(bool refreshList)
        {
            IsConsoleClicked = true;
            IsPCClicked = false;
            DualMode = DUAL_MODE.PLAYSTATION;
            PresetMode = TransformMPPToS700V2(Quick7MPPProduct.ConsoleModeRemappableEncoderFunction);
            OptionMode = CreateOption(PresetMode);

            if (refreshList)
            {
                SetPresetModeList();
            }
        }

        private void PCCommand(bool refreshList)
        {
            IsPCClicked = true;
            IsConsoleClicked = false;
            DualMode = DUAL_MODE.PC;
            PresetMode = TransformMPPToS700V2(Quick7MPPProduct.PCModeRemappableEncoderFunction);
            OptionMode = CreateOption(PresetMode);

            if (refreshList)
            {
                SetPresetModeList();
            }
        }

        protected override List<S700V2_REMAPPABLE_ENCODER_FUNCTION> AllRemappableEncoderFunctions()
        {
            switch (DualMode)
            {
                case DUAL_MODE.PLAYSTATION:
                    return TransformMPPToS700V2(Quick7MPPProduct.AllConsoleModeRemappableEncoderFunctions);
                case DUAL_MODE.PC:
                    return TransformMPPToS700V2(Quick7MPPProduct.AllPCModeRemappableEncoderFunctions);
                default:
                    return null;
            }
        }

        private S700V2_REMAPPABLE_ENCODER_FUNCTION TransformMPPToS700V2(MPP_REMAPPABLE_ENCODER_FUNCTION function)
        {
            switch (function)
            {
                case MPP_REMAPPABLE_ENCODER_FUNCTION.PlaybackVolume:
                    return S700V2_REMAPPABLE_ENCODER_FUNCTION.PlaybackVolume;
                case MPP_REMAPPABLE_ENCODER_FUNCTION.SENDTuning:
                    return S700V2_REMAPPABLE_ENCODER_FUNCTION.SENDTuning;
                case MPP_REMAPPABLE_ENCODER_FUNCTION.ChatVolume:
                    return S700V2_REMAPPABLE_ENCODER_FUNCTION.ChatVolume;
                default:
                    return S700V2_REMAPPABLE_ENCODER_FUNCTION.SENDTuning;
            }
        }

        private List<S700V2_REMAPPABLE_ENCODER_FUNCTION> TransformMPPToS700V2(List<MPP_REMAPPABLE_ENCODER_FUNCTION> listToTransform)
        {
            var returnList = new List<S700V2_REMAPPABLE_ENCODER_FUNCTION>();
            listToTransform.ForEach((function) =>
            {
                switch (function)
                {
                    case MPP_REMAPPABLE_ENCODER_FUNCTION.PlaybackVolume:
                        returnList.Add(S700V2_REMAPPABLE_ENCODER_FUNCTION.PlaybackVolume);
                        break;
                    case MPP_REMAPPABLE_ENCODER_FUNCTION.SENDTuning:
                        returnList.Add(S700V2_REMAPPABLE_ENCODER_FUNCTION.SENDTuning);
                        break;
                    case MPP_REMAPPABLE_ENCODER_FUNCTION.ChatVolume:
                        returnList.Add(S700V2_REMAPPABLE_ENCODER_FUNCTION.ChatVolume);
                        break;
                }
            });

            return returnList;
        }

        private MPP_REMAPPABLE_ENCODER_FUNCTION TransformS700V2ToMPP(S700V2_REMAPPABLE_ENCODER_FUNCTION option)
        {
            switch (option)
            {
                case S700V2_REMAPPABLE_ENCODER_FUNCTION.PlaybackVolume:
                    return MPP_REMAPPABLE_ENCODER_FUNCTION.PlaybackVolume;
                case S700V2_REMAPPABLE_ENCODER_FUNCTION.SENDTuning:
                    return MPP_REMAPPABLE_ENCODER_FUNCTION.SENDTuning;
                case S700V2_REMAPPABLE_ENCODER_FUNCTION.ChatVolume:
                    return MPP_REMAPPABLE_ENCODER_FUNCTION.ChatVolume;
                default:
                    return MPP_REMAPPABLE_ENCODER_FUNCTION.SENDTuning;
            }
        }

        protected override void OnPresetModeChanged(DUAL_MODE mode, Option<S700V2_REMAPPABLE_ENCODER_FUNCTION> newOption)
        {
            if (mode == DUAL_MODE.PC)
            {
                Quick7MPPProduct.PCModeRemappableEncoderFunction = TransformS700V2ToMPP(newOption.Type);
            }
            else
            {
                Quick7MPPProduct.ConsoleModeRemappableEncoderFunction = TransformS700V2ToMPP(newOption.Type);
            }
        }

        public override bool IsQuick7 => true;
        public override string ConsoleText => TB_Localization.Localized.PlatformPlaystation;

        private bool _isConsoleClicked;
        public override bool IsConsoleClicked
        {
            get { return _isConsoleClicked; }
            set
            {
                _isConsoleClicked = value;
                OnPropertyChanged(nameof(IsConsoleClicked));
            }
        }

        private bool _isPCClicked;
        public override bool IsPCClicked
        {
            get { return _isPCClicked; }
            set
            {
                _isPCClicked = value;
                OnPropertyChanged(nameof(IsPCClicked));
            }
        }

        private ICommand _consoleClickedCommand;
        public override ICommand ConsoleClickedCommand => _consoleClickedCommand ?? (_consoleClickedCommand = new Command(() =>
        {
            ConsoleCommand(true);
        }));

        private ICommand _pcClickedCommand;
        public override ICommand PCClickedCommand => _pcClickedCommand ?? (_pcClickedCommand = new Command(() =>
        {
            PCCommand(true);
        }));
    }
}
