/*
 * Lets the user reassign which of five button functions (play/pause, skip forward, skip back,
 * smart assistant, game mode) is triggered by which of five tap gestures on the left and right
 * buttons of an AirPearlProduct. Start turns the product's ButtonFunctions into ten bindable
 * Option<TAP_ACTION> properties, five per side, each holding the gesture in Type and the function
 * in Id. Drag-and-drop arrives through commands: the start command records the source option, and
 * the complete command swaps gesture and name with the drop target. It then rebuilds a
 * ButtonFunctions from all ten options and writes it back to the product. CanDragItem, which
 * matters only on iOS, blocks the left/right selection toggles while a drag is in progress.
 */
using System;
using RENNONOR.Core;
using RENNONOR.Presentation.Mobile.ViewModel.Utilities;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Air;
using RENNONOR.Presentation.Mobile.Localization;
using System.Threading.Tasks;

namespace RENNONOR.Presentation.Mobile.ViewModel.FunctionsViewModel.AirPearl
{
    /// <summary>
    /// Holds the mapping state in two forms: the product's ButtonFunctions (gesture to function)
    /// and the ten option properties (function to gesture). The Map* and Get*AirPearlFunctions
    /// methods convert between them.
    /// </summary>
    public class FunctionsViewModel : MobileProductViewModel
    {
        /// <summary>
        /// Source of the drag in progress, set only by StartDragFunction. It is not cleared when a
        /// drag completes, so it keeps the last dragged option until the next drag start replaces
        /// it.
        /// </summary>
        private Option<TAP_ACTION> _startDraggingOption;
        private string _title;
        private bool _isLeftFunctionClicked;
        private bool _isRightFunctionClicked;
        /// <summary>
        /// Backing value for CanDragItem; the getter reads it only on iOS.
        /// </summary>
        private bool _canDragItem;
        private bool _isVisibleFirmwareInstructions;
        private ICommand _backClickedCommand;
        private ICommand _startDragFunctionCommand;
        private ICommand _completeDropCommand;
        private ICommand _completeDragActionCommand;
        private ICommand _leftFunctionClickedCommand;
        private ICommand _rightFunctionClickedCommand;

        /// <summary>
        /// Assigned in Start with an `as` cast, so it is null unless Start received an
        /// AirPearlProduct; every later method dereferences it.
        /// </summary>
        protected AirPearlProduct AirPearlProduct { get; set; }

        public FunctionsViewModel()
        {
        }

        /// <summary>
        /// Precondition: product must be an AirPearlProduct, otherwise the null cast result makes
        /// the ButtonFunctions read below throw. The screen state is built before control passes to
        /// the base implementation.
        /// </summary>
        public override Task Start(Product product)
        {
            AirPearlProduct = product as AirPearlProduct;

            // ToUpper() without arguments uses the current culture's casing rules.
            Title = Localized.Functions.ToUpper();
            // Resets the drag guard so taps work on entry even if a previous drag on iOS left it
            // false.
            CanDragItem = true;

            // Both mappers read the same object; the left one touches only Left* fields and the
            // right one only Right* fields.
            MapLeftButtonFunctions(AirPearlProduct.ButtonFunctions);
            MapRightButtonFunctions(AirPearlProduct.ButtonFunctions);

            return base.Start(product);
        }

        /// <summary>
        /// Toggles the left selection and keeps the two selections mutually exclusive. Example:
        /// left false and right true becomes right false and left true; a second call makes left
        /// false again.
        /// </summary>
        private void LeftFunctionClickedAction()
        {
            // On iOS, taps are ignored between a drag start and its completion; on other platforms
            // CanDragItem always reads true, so this never returns early.
            if (!CanDragItem)
                return;

            if (IsLeftFunctionClicked)
                IsLeftFunctionClicked = false;
            else
            {
                IsRightFunctionClicked = false;
                IsLeftFunctionClicked = true;
            }
        }

        /// <summary>
        /// Mirror of LeftFunctionClickedAction: toggles the right selection and clears the left one
        /// when the right becomes selected.
        /// </summary>
        private void RightFunctionClickedAction()
        {
            if (!CanDragItem)
                return;

            if (IsRightFunctionClicked)
                IsRightFunctionClicked = false;
            else
            {
                IsLeftFunctionClicked = false;
                IsRightFunctionClicked = true;
            }
        }

        /// <summary>
        /// Builds one entry: Type is the gesture and Id is the function cast to byte, so
        /// BUTTON_FUNCTION values are expected to fit in a byte. The displayed Name comes from the
        /// gesture, not the function, and the entry cannot be deleted.
        /// </summary>
        private Option<TAP_ACTION> CreateTapActionFunctionOption(TAP_ACTION tapAction, BUTTON_FUNCTION tapFunction)
        {
            return new Option<TAP_ACTION>(tapAction)
            {
                CanBeDeleted = false,
                Name = Utilities.Utilities.LocalizedName(tapAction),
                Id = (byte)tapFunction
            };
        }

        /// <summary>
        /// Called with the command parameter of the dragged element. CanDragItem is cleared before
        /// the type check, so on iOS even a non-option parameter blocks taps until one of the
        /// completion commands runs.
        /// </summary>
        private void StartDragFunction(object obj)
        {
            CanDragItem = false;
            if (obj is Option<TAP_ACTION> option)
            {
                Core.Logger.Debug($"StartingDrag: ${option.Name}");
                // Stores the reference, not a copy, so SwitchFunctions later mutates the same
                // instance the view is bound to.
                _startDraggingOption = option;
            }
        }

        /// <summary>
        /// Ends a drag without swapping anything; it only re-enables taps. Either completion
        /// command therefore unblocks the toggles on iOS.
        /// </summary>
        private void CompleteDropFunction()
        {
            CanDragItem = true;
        }

        /// <summary>
        /// Re-enables dragging before any check, so both early exits still leave CanDragItem true.
        /// A swap needs a recorded source and a drop target of type Option&lt;TAP_ACTION&gt;.
        /// </summary>
        private void CompleteDragAction(object obj)
        {
            CanDragItem = true;

            if (_startDraggingOption == null) return;
            if (obj is Option<TAP_ACTION> endOption)
            {
                Core.Logger.Debug($"CompletingDragAction: ${endOption.Name}");
                // Dropping an option onto itself leaves it unchanged, because its Name and Type
                // are copied out and then written back.
                SwitchFunctions(_startDraggingOption, endOption);
            }
        }

        /// <summary>
        /// Exchanges the gestures of two options while each keeps its Id (function), then pushes
        /// the result to the product. Example: left play/pause on SINGLE dragged onto left skip
        /// forward on DOUBLE gives play/pause DOUBLE and skip forward SINGLE, so LeftSinglePress
        /// becomes SKIP_FORWARD and LeftDoublePress becomes PLAY_PAUSE.
        /// </summary>
        private void SwitchFunctions(Option<TAP_ACTION> startDraggingOption, Option<TAP_ACTION> endDraggingOption)
        {
            try
            {
                // Snapshot of the target's gesture and name, taken before the target is
                // overwritten; without it the source would receive its own values back. The name
                // is rebuilt from the gesture, so Name keeps matching Type.
                var option = CreateTapActionFunctionOption(endDraggingOption.Type, (BUTTON_FUNCTION)endDraggingOption.Id);

                // Name and Type are changed on the existing instances, so the view model's own
                // property setters are not called and their OnPropertyChanged is not raised here.
                endDraggingOption.Name = startDraggingOption.Name;
                endDraggingOption.Type = startDraggingOption.Type;

                startDraggingOption.Name = option.Name;
                startDraggingOption.Type = option.Type;

                // Each builder dereferences its five options, so all ten properties must be
                // non-null: every function must have appeared on some gesture of its side when the
                // Map methods last ran.
                var leftButtonFuntions = GetLeftAirPearlFunctions();
                var rightButtonFunctions = GetRightAirPearlFunctions();

                // Combines the left fields from one builder result and the right fields from the
                // other into a fresh object that replaces the product's mapping. Each builder sets
                // only its own side, so the other side's fields come from the other builder.
                AirPearlProduct.ButtonFunctions = new ButtonFunctions
                {
                    LeftSinglePress = leftButtonFuntions.LeftSinglePress,
                    LeftDoublePress = leftButtonFuntions.LeftDoublePress,
                    LeftTripplePress = leftButtonFuntions.LeftTripplePress,
                    LeftHold2Seconds = leftButtonFuntions.LeftHold2Seconds,
                    LeftDoublePressThenLongHold = leftButtonFuntions.LeftDoublePressThenLongHold,

                    RightSinglePress = rightButtonFunctions.RightSinglePress,
                    RightDoublePress = rightButtonFunctions.RightDoublePress,
                    RightTripplePress = rightButtonFunctions.RightTripplePress,
                    RightHold2Seconds = rightButtonFunctions.RightHold2Seconds,
                    RightDoublePressThenLongHold = rightButtonFunctions.RightDoublePressThenLongHold
                };
            }
            catch (DuplicateButtonFunctionException)
            {
                // Reached when DuplicateButtonFunctionException is thrown anywhere in the try
                // block, after the options were already mutated. Remapping replaces the affected
                // properties with fresh options built from whatever ButtonFunctions the product
                // holds now.
                MapLeftButtonFunctions(AirPearlProduct.ButtonFunctions);
                MapRightButtonFunctions(AirPearlProduct.ButtonFunctions);
            }
        }

        #region Properties

        /// <summary>
        /// Like every bindable property in this class, the setter stores the value and raises
        /// OnPropertyChanged on each assignment, even when the value is unchanged.
        /// </summary>
        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                OnPropertyChanged("Title");
            }
        }

        /// <summary>
        /// Only the toggle actions keep this and IsRightFunctionClicked mutually exclusive; the
        /// public setter does not check the other flag.
        /// </summary>
        public bool IsLeftFunctionClicked
        {
            get => _isLeftFunctionClicked;
            set
            {
                _isLeftFunctionClicked = value;
                OnPropertyChanged("IsLeftFunctionClicked");
            }
        }

        public bool IsRightFunctionClicked
        {
            get => _isRightFunctionClicked;
            set
            {
                _isRightFunctionClicked = value;
                OnPropertyChanged("IsRightFunctionClicked");
            }
        }

        /// <summary>
        /// Off iOS the getter always returns true, so the drag guard has effect only on iOS. The
        /// setter still stores the value and notifies on every platform.
        /// </summary>
        public bool CanDragItem
        {
            get
            {
                if (GlobalState.Instance.PlatformInfo.Platform != Core.Platform.NATIVE_PLATFORM.IOS)
                    return true;

                return _canDragItem;
            }
            set
            {
                _canDragItem = value;
                OnPropertyChanged("CanDragItem");
            }
        }

        public bool IsVisibleFirmwareInstructions
        {
            get => _isVisibleFirmwareInstructions;
            set
            {
                _isVisibleFirmwareInstructions = value;
                OnPropertyChanged("IsVisibleFirmwareInstructions");
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each command is created on first read and cached in its field, so repeated bindings get
        /// the same instance.
        /// </summary>
        public ICommand BackClickedCommand
        {
            // There is no save step on leaving: each successful swap has already assigned the
            // product's ButtonFunctions.
            get { return _backClickedCommand ?? (_backClickedCommand = new Command(() => { NavigateToPreviousScreen(); })); }
        }

        public ICommand StartDragFunctionCommand
        {
            // The Action<object> overload passes the command parameter through, which carries the
            // option being dragged; CompleteDragActionCommand uses the same overload for the drop
            // target.
            get { return _startDragFunctionCommand ?? (_startDragFunctionCommand = new Command(StartDragFunction)); }
        }

        public ICommand CompleteDropCommand
        {
            // The parameterless overload ignores any command parameter.
            get { return _completeDropCommand ?? (_completeDropCommand = new Command(CompleteDropFunction)); }
        }

        public ICommand CompleteDragActionCommand
        {
            get { return _completeDragActionCommand ?? (_completeDragActionCommand = new Command(CompleteDragAction)); }
        }

        public ICommand LeftFunctionClickedCommand
        {
            get { return _leftFunctionClickedCommand ?? (_leftFunctionClickedCommand = new Command(LeftFunctionClickedAction)); }
        }

        public ICommand RightFunctionClickedCommand
        {
            get { return _rightFunctionClickedCommand ?? (_rightFunctionClickedCommand = new Command(RightFunctionClickedAction)); }
        }

        #endregion

        #region Left buttons functions and logic

        /// <summary>
        /// One option per function on the left button; each holds that function in Id and its
        /// current gesture in Type.
        /// </summary>
        private Option<TAP_ACTION> _leftPlayPauseOption;
        private Option<TAP_ACTION> _leftSkipForwardOption;
        private Option<TAP_ACTION> _leftSkipBackOption;
        private Option<TAP_ACTION> _leftSmartAssistantOption;
        private Option<TAP_ACTION> _leftGameModeOption;

        /// <summary>
        /// Inverse of GetLeftAirPearlFunctions: for each of the five left gestures, it creates an
        /// option for the assigned function carrying that gesture. Null input changes nothing.
        /// Values outside the five listed functions are skipped. If one function sits on two
        /// gestures, the later switch wins, in the order single, double, triple, hold,
        /// double-press-then-hold. A function on no gesture keeps its previous option, which is
        /// null after the first Start. Example: LeftSinglePress PLAY_PAUSE and LeftDoublePress
        /// SKIP_FORWARD give LeftPlayPauseFunction Type SINGLE and LeftSkipForwardFunction Type
        /// DOUBLE.
        /// </summary>
        protected void MapLeftButtonFunctions(ButtonFunctions functions)
        {
            if (functions == null) return;

            switch (functions.LeftSinglePress)
            {
                case BUTTON_FUNCTION.PLAY_PAUSE:
                    LeftPlayPauseFunction = CreateTapActionFunctionOption(TAP_ACTION.SINGLE, BUTTON_FUNCTION.PLAY_PAUSE);
                    break;
                case BUTTON_FUNCTION.SKIP_FORWARD:
                    LeftSkipForwardFunction = CreateTapActionFunctionOption(TAP_ACTION.SINGLE, BUTTON_FUNCTION.SKIP_FORWARD);
                    break;
                case BUTTON_FUNCTION.SKIP_BACK:
                    LeftSkipBackFunction = CreateTapActionFunctionOption(TAP_ACTION.SINGLE, BUTTON_FUNCTION.SKIP_BACK);
                    break;
                case BUTTON_FUNCTION.SMART_ASSISTANT:
                    LeftSmartAssistantFunction = CreateTapActionFunctionOption(TAP_ACTION.SINGLE, BUTTON_FUNCTION.SMART_ASSISTANT);
                    break;
                case BUTTON_FUNCTION.GAME_MODE:
                    LeftGameModeFunction = CreateTapActionFunctionOption(TAP_ACTION.SINGLE, BUTTON_FUNCTION.GAME_MODE);
                    break;
            }

            switch (functions.LeftDoublePress)
            {
                case BUTTON_FUNCTION.PLAY_PAUSE:
                    LeftPlayPauseFunction = CreateTapActionFunctionOption(TAP_ACTION.DOUBLE, BUTTON_FUNCTION.PLAY_PAUSE);
                    break;
                case BUTTON_FUNCTION.SKIP_FORWARD:
                    LeftSkipForwardFunction = CreateTapActionFunctionOption(TAP_ACTION.DOUBLE, BUTTON_FUNCTION.SKIP_FORWARD);
                    break;
                case BUTTON_FUNCTION.SKIP_BACK:
                    LeftSkipBackFunction = CreateTapActionFunctionOption(TAP_ACTION.DOUBLE, BUTTON_FUNCTION.SKIP_BACK);
                    break;
                case BUTTON_FUNCTION.SMART_ASSISTANT:
                    LeftSmartAssistantFunction = CreateTapActionFunctionOption(TAP_ACTION.DOUBLE, BUTTON_FUNCTION.SMART_ASSISTANT);
                    break;
                case BUTTON_FUNCTION.GAME_MODE:
                    LeftGameModeFunction = CreateTapActionFunctionOption(TAP_ACTION.DOUBLE, BUTTON_FUNCTION.GAME_MODE);
                    break;
            }

            switch (functions.LeftTripplePress)
            {
                case BUTTON_FUNCTION.PLAY_PAUSE:
                    LeftPlayPauseFunction = CreateTapActionFunctionOption(TAP_ACTION.TRIPPLE, BUTTON_FUNCTION.PLAY_PAUSE);
                    break;
                case BUTTON_FUNCTION.SKIP_FORWARD:
                    LeftSkipForwardFunction = CreateTapActionFunctionOption(TAP_ACTION.TRIPPLE, BUTTON_FUNCTION.SKIP_FORWARD);
                    break;
                case BUTTON_FUNCTION.SKIP_BACK:
                    LeftSkipBackFunction = CreateTapActionFunctionOption(TAP_ACTION.TRIPPLE, BUTTON_FUNCTION.SKIP_BACK);
                    break;
                case BUTTON_FUNCTION.SMART_ASSISTANT:
                    LeftSmartAssistantFunction = CreateTapActionFunctionOption(TAP_ACTION.TRIPPLE, BUTTON_FUNCTION.SMART_ASSISTANT);
                    break;
                case BUTTON_FUNCTION.GAME_MODE:
                    LeftGameModeFunction = CreateTapActionFunctionOption(TAP_ACTION.TRIPPLE, BUTTON_FUNCTION.GAME_MODE);
                    break;
            }

            switch (functions.LeftHold2Seconds)
            {
                case BUTTON_FUNCTION.PLAY_PAUSE:
                    LeftPlayPauseFunction = CreateTapActionFunctionOption(TAP_ACTION.HOLD_2_SEC, BUTTON_FUNCTION.PLAY_PAUSE);
                    break;
                case BUTTON_FUNCTION.SKIP_FORWARD:
                    LeftSkipForwardFunction = CreateTapActionFunctionOption(TAP_ACTION.HOLD_2_SEC, BUTTON_FUNCTION.SKIP_FORWARD);
                    break;
                case BUTTON_FUNCTION.SKIP_BACK:
                    LeftSkipBackFunction = CreateTapActionFunctionOption(TAP_ACTION.HOLD_2_SEC, BUTTON_FUNCTION.SKIP_BACK);
                    break;
                case BUTTON_FUNCTION.SMART_ASSISTANT:
                    LeftSmartAssistantFunction = CreateTapActionFunctionOption(TAP_ACTION.HOLD_2_SEC, BUTTON_FUNCTION.SMART_ASSISTANT);
                    break;
                case BUTTON_FUNCTION.GAME_MODE:
                    LeftGameModeFunction = CreateTapActionFunctionOption(TAP_ACTION.HOLD_2_SEC, BUTTON_FUNCTION.GAME_MODE);
                    break;
            }

            switch (functions.LeftDoublePressThenLongHold)
            {
                case BUTTON_FUNCTION.PLAY_PAUSE:
                    LeftPlayPauseFunction = CreateTapActionFunctionOption(TAP_ACTION.DBL_PRESS_LNG_HOLD, BUTTON_FUNCTION.PLAY_PAUSE);
                    break;
                case BUTTON_FUNCTION.SKIP_FORWARD:
                    LeftSkipForwardFunction = CreateTapActionFunctionOption(TAP_ACTION.DBL_PRESS_LNG_HOLD, BUTTON_FUNCTION.SKIP_FORWARD);
                    break;
                case BUTTON_FUNCTION.SKIP_BACK:
                    LeftSkipBackFunction = CreateTapActionFunctionOption(TAP_ACTION.DBL_PRESS_LNG_HOLD, BUTTON_FUNCTION.SKIP_BACK);
                    break;
                case BUTTON_FUNCTION.SMART_ASSISTANT:
                    LeftSmartAssistantFunction = CreateTapActionFunctionOption(TAP_ACTION.DBL_PRESS_LNG_HOLD, BUTTON_FUNCTION.SMART_ASSISTANT);
                    break;
                case BUTTON_FUNCTION.GAME_MODE:
                    LeftGameModeFunction = CreateTapActionFunctionOption(TAP_ACTION.DBL_PRESS_LNG_HOLD, BUTTON_FUNCTION.GAME_MODE);
                    break;
            }
        }

        /// <summary>
        /// Builds a fresh ButtonFunctions with only the left fields filled, placing each function
        /// on the gesture its option holds; right fields keep their default values. If two options
        /// share a gesture, the later switch wins, in the order play/pause, skip back, skip
        /// forward, smart assistant, game mode. A gesture held by no option keeps its default. Each
        /// option must be non-null, or reading its Type throws.
        /// </summary>
        protected ButtonFunctions GetLeftAirPearlFunctions()
        {
            var functions = new ButtonFunctions();

            switch (LeftPlayPauseFunction.Type)
            {
                case TAP_ACTION.SINGLE:
                    functions.LeftSinglePress = BUTTON_FUNCTION.PLAY_PAUSE;
                    break;
                case TAP_ACTION.DOUBLE:
                    functions.LeftDoublePress = BUTTON_FUNCTION.PLAY_PAUSE;
                    break;
                case TAP_ACTION.TRIPPLE:
                    functions.LeftTripplePress = BUTTON_FUNCTION.PLAY_PAUSE;
                    break;
                case TAP_ACTION.HOLD_2_SEC:
                    functions.LeftHold2Seconds = BUTTON_FUNCTION.PLAY_PAUSE;
                    break;
                case TAP_ACTION.DBL_PRESS_LNG_HOLD:
                    functions.LeftDoublePressThenLongHold = BUTTON_FUNCTION.PLAY_PAUSE;
                    break;
            }

            switch (LeftSkipBackFunction.Type)
            {
                case TAP_ACTION.SINGLE:
                    functions.LeftSinglePress = BUTTON_FUNCTION.SKIP_BACK;
                    break;
                case TAP_ACTION.DOUBLE:
                    functions.LeftDoublePress = BUTTON_FUNCTION.SKIP_BACK;
                    break;
                case TAP_ACTION.TRIPPLE:
                    functions.LeftTripplePress = BUTTON_FUNCTION.SKIP_BACK;
                    break;
                case TAP_ACTION.HOLD_2_SEC:
                    functions.LeftHold2Seconds = BUTTON_FUNCTION.SKIP_BACK;
                    break;
                case TAP_ACTION.DBL_PRESS_LNG_HOLD:
                    functions.LeftDoublePressThenLongHold = BUTTON_FUNCTION.SKIP_BACK;
                    break;
            }

            switch (LeftSkipForwardFunction.Type)
            {
                case TAP_ACTION.SINGLE:
                    functions.LeftSinglePress = BUTTON_FUNCTION.SKIP_FORWARD;
                    break;
                case TAP_ACTION.DOUBLE:
                    functions.LeftDoublePress = BUTTON_FUNCTION.SKIP_FORWARD;
                    break;
                case TAP_ACTION.TRIPPLE:
                    functions.LeftTripplePress = BUTTON_FUNCTION.SKIP_FORWARD;
                    break;
                case TAP_ACTION.HOLD_2_SEC:
                    functions.LeftHold2Seconds = BUTTON_FUNCTION.SKIP_FORWARD;
                    break;
                case TAP_ACTION.DBL_PRESS_LNG_HOLD:
                    functions.LeftDoublePressThenLongHold = BUTTON_FUNCTION.SKIP_FORWARD;
                    break;
            }

            switch (LeftSmartAssistantFunction.Type)
            {
                case TAP_ACTION.SINGLE:
                    functions.LeftSinglePress = BUTTON_FUNCTION.SMART_ASSISTANT;
                    break;
                case TAP_ACTION.DOUBLE:
                    functions.LeftDoublePress = BUTTON_FUNCTION.SMART_ASSISTANT;
                    break;
                case TAP_ACTION.TRIPPLE:
                    functions.LeftTripplePress = BUTTON_FUNCTION.SMART_ASSISTANT;
                    break;
                case TAP_ACTION.HOLD_2_SEC:
                    functions.LeftHold2Seconds = BUTTON_FUNCTION.SMART_ASSISTANT;
                    break;
                case TAP_ACTION.DBL_PRESS_LNG_HOLD:
                    functions.LeftDoublePressThenLongHold = BUTTON_FUNCTION.SMART_ASSISTANT;
                    break;
            }

            switch (LeftGameModeFunction.Type)
            {
                case TAP_ACTION.SINGLE:
                    functions.LeftSinglePress = BUTTON_FUNCTION.GAME_MODE;
                    break;
                case TAP_ACTION.DOUBLE:
                    functions.LeftDoublePress = BUTTON_FUNCTION.GAME_MODE;
                    break;
                case TAP_ACTION.TRIPPLE:
                    functions.LeftTripplePress = BUTTON_FUNCTION.GAME_MODE;
                    break;
                case TAP_ACTION.HOLD_2_SEC:
                    functions.LeftHold2Seconds = BUTTON_FUNCTION.GAME_MODE;
                    break;
                case TAP_ACTION.DBL_PRESS_LNG_HOLD:
                    functions.LeftDoublePressThenLongHold = BUTTON_FUNCTION.GAME_MODE;
                    break;
            }

            return functions;
        }

        /// <summary>
        /// Replaced by whole new instances in MapLeftButtonFunctions, which raises the
        /// notification; swaps mutate the instance in place instead.
        /// </summary>
        public Option<TAP_ACTION> LeftPlayPauseFunction
        {
            get => _leftPlayPauseOption;
            set
            {
                _leftPlayPauseOption = value;
                OnPropertyChanged("LeftPlayPauseFunction");
            }
        }
        public Option<TAP_ACTION> LeftSkipForwardFunction
        {
            get => _leftSkipForwardOption;
            set
            {
                _leftSkipForwardOption = value;
                OnPropertyChanged("LeftSkipForwardFunction");
            }
        }
        public Option<TAP_ACTION> LeftSkipBackFunction
        {
            get => _leftSkipBackOption;
            set
            {
                _leftSkipBackOption = value;
                OnPropertyChanged("LeftSkipBackFunction");
            }
        }
        public Option<TAP_ACTION> LeftSmartAssistantFunction
        {
            get => _leftSmartAssistantOption;
            set
            {
                _leftSmartAssistantOption = value;
                OnPropertyChanged("LeftSmartAssistantFunction");
            }
        }
        public Option<TAP_ACTION> LeftGameModeFunction
        {
            get => _leftGameModeOption;
            set
            {
                _leftGameModeOption = value;
                OnPropertyChanged("LeftGameModeFunction");
            }
        }
        #endregion

        #region Right buttons functions and logic

        /// <summary>
        /// Right-button counterparts of the left option fields: Id holds the function and Type the
        /// current gesture.
        /// </summary>
        private Option<TAP_ACTION> _rightPlayPauseOption;
        private Option<TAP_ACTION> _rightSkipForwardOption;
        private Option<TAP_ACTION> _rightSkipBackOption;
        private Option<TAP_ACTION> _rightSmartAssistantOption;
        private Option<TAP_ACTION> _rightGameModeOption;

        /// <summary>
        /// Same mapping as MapLeftButtonFunctions, reading only the Right* gesture fields. Null
        /// input is ignored, later gestures override earlier ones for a repeated function, and
        /// functions on no gesture keep their previous option.
        /// </summary>
        protected void MapRightButtonFunctions(ButtonFunctions functions)
        {
            if (functions == null) return;

            switch (functions.RightSinglePress)
            {
                case BUTTON_FUNCTION.PLAY_PAUSE:
                    RightPlayPauseFunction = CreateTapActionFunctionOption(TAP_ACTION.SINGLE, BUTTON_FUNCTION.PLAY_PAUSE);
                    break;
                case BUTTON_FUNCTION.SKIP_FORWARD:
                    RightSkipForwardFunction = CreateTapActionFunctionOption(TAP_ACTION.SINGLE, BUTTON_FUNCTION.SKIP_FORWARD);
                    break;
                case BUTTON_FUNCTION.SKIP_BACK:
                    RightSkipBackFunction = CreateTapActionFunctionOption(TAP_ACTION.SINGLE, BUTTON_FUNCTION.SKIP_BACK);
                    break;
                case BUTTON_FUNCTION.SMART_ASSISTANT:
                    RightSmartAssistantFunction = CreateTapActionFunctionOption(TAP_ACTION.SINGLE, BUTTON_FUNCTION.SMART_ASSISTANT);
                    break;
                case BUTTON_FUNCTION.GAME_MODE:
                    RightGameModeFunction = CreateTapActionFunctionOption(TAP_ACTION.SINGLE, BUTTON_FUNCTION.GAME_MODE);
                    break;
            }

            switch (functions.RightDoublePress)
            {
                case BUTTON_FUNCTION.PLAY_PAUSE:
                    RightPlayPauseFunction = CreateTapActionFunctionOption(TAP_ACTION.DOUBLE, BUTTON_FUNCTION.PLAY_PAUSE);
                    break;
                case BUTTON_FUNCTION.SKIP_FORWARD:
                    RightSkipForwardFunction = CreateTapActionFunctionOption(TAP_ACTION.DOUBLE, BUTTON_FUNCTION.SKIP_FORWARD);
                    break;
                case BUTTON_FUNCTION.SKIP_BACK:
                    RightSkipBackFunction = CreateTapActionFunctionOption(TAP_ACTION.DOUBLE, BUTTON_FUNCTION.SKIP_BACK);
                    break;
                case BUTTON_FUNCTION.SMART_ASSISTANT:
                    RightSmartAssistantFunction = CreateTapActionFunctionOption(TAP_ACTION.DOUBLE, BUTTON_FUNCTION.SMART_ASSISTANT);
                    break;
                case BUTTON_FUNCTION.GAME_MODE:
                    RightGameModeFunction = CreateTapActionFunctionOption(TAP_ACTION.DOUBLE, BUTTON_FUNCTION.GAME_MODE);
                    break;
            }

            switch (functions.RightTripplePress)
            {
                case BUTTON_FUNCTION.PLAY_PAUSE:
                    RightPlayPauseFunction = CreateTapActionFunctionOption(TAP_ACTION.TRIPPLE, BUTTON_FUNCTION.PLAY_PAUSE);
                    break;
                case BUTTON_FUNCTION.SKIP_FORWARD:
                    RightSkipForwardFunction = CreateTapActionFunctionOption(TAP_ACTION.TRIPPLE, BUTTON_FUNCTION.SKIP_FORWARD);
                    break;
                case BUTTON_FUNCTION.SKIP_BACK:
                    RightSkipBackFunction = CreateTapActionFunctionOption(TAP_ACTION.TRIPPLE, BUTTON_FUNCTION.SKIP_BACK);
                    break;
                case BUTTON_FUNCTION.SMART_ASSISTANT:
                    RightSmartAssistantFunction = CreateTapActionFunctionOption(TAP_ACTION.TRIPPLE, BUTTON_FUNCTION.SMART_ASSISTANT);
                    break;
                case BUTTON_FUNCTION.GAME_MODE:
                    RightGameModeFunction = CreateTapActionFunctionOption(TAP_ACTION.TRIPPLE, BUTTON_FUNCTION.GAME_MODE);
                    break;
            }

            switch (functions.RightHold2Seconds)
            {
                case BUTTON_FUNCTION.PLAY_PAUSE:
                    RightPlayPauseFunction = CreateTapActionFunctionOption(TAP_ACTION.HOLD_2_SEC, BUTTON_FUNCTION.PLAY_PAUSE);
                    break;
                case BUTTON_FUNCTION.SKIP_FORWARD:
                    RightSkipForwardFunction = CreateTapActionFunctionOption(TAP_ACTION.HOLD_2_SEC, BUTTON_FUNCTION.SKIP_FORWARD);
                    break;
                case BUTTON_FUNCTION.SKIP_BACK:
                    RightSkipBackFunction = CreateTapActionFunctionOption(TAP_ACTION.HOLD_2_SEC, BUTTON_FUNCTION.SKIP_BACK);
                    break;
                case BUTTON_FUNCTION.SMART_ASSISTANT:
                    RightSmartAssistantFunction = CreateTapActionFunctionOption(TAP_ACTION.HOLD_2_SEC, BUTTON_FUNCTION.SMART_ASSISTANT);
                    break;
                case BUTTON_FUNCTION.GAME_MODE:
                    RightGameModeFunction = CreateTapActionFunctionOption(TAP_ACTION.HOLD_2_SEC, BUTTON_FUNCTION.GAME_MODE);
                    break;
            }

            switch (functions.RightDoublePressThenLongHold)
            {
                case BUTTON_FUNCTION.PLAY_PAUSE:
                    RightPlayPauseFunction = CreateTapActionFunctionOption(TAP_ACTION.DBL_PRESS_LNG_HOLD, BUTTON_FUNCTION.PLAY_PAUSE);
                    break;
                case BUTTON_FUNCTION.SKIP_FORWARD:
                    RightSkipForwardFunction = CreateTapActionFunctionOption(TAP_ACTION.DBL_PRESS_LNG_HOLD, BUTTON_FUNCTION.SKIP_FORWARD);
                    break;
                case BUTTON_FUNCTION.SKIP_BACK:
                    RightSkipBackFunction = CreateTapActionFunctionOption(TAP_ACTION.DBL_PRESS_LNG_HOLD, BUTTON_FUNCTION.SKIP_BACK);
                    break;
                case BUTTON_FUNCTION.SMART_ASSISTANT:
                    RightSmartAssistantFunction = CreateTapActionFunctionOption(TAP_ACTION.DBL_PRESS_LNG_HOLD, BUTTON_FUNCTION.SMART_ASSISTANT);
                    break;
                case BUTTON_FUNCTION.GAME_MODE:
                    RightGameModeFunction = CreateTapActionFunctionOption(TAP_ACTION.DBL_PRESS_LNG_HOLD, BUTTON_FUNCTION.GAME_MODE);
                    break;
            }
        }

        /// <summary>
        /// Same reconstruction as GetLeftAirPearlFunctions, writing only the Right* fields. All
        /// five right options must be non-null, and a shared gesture resolves to the last function
        /// checked (game mode last).
        /// </summary>
        protected ButtonFunctions GetRightAirPearlFunctions()
        {
            var functions = new ButtonFunctions();

            switch (RightPlayPauseFunction.Type)
            {
                case TAP_ACTION.SINGLE:
                    functions.RightSinglePress = BUTTON_FUNCTION.PLAY_PAUSE;
                    break;
                case TAP_ACTION.DOUBLE:
                    functions.RightDoublePress = BUTTON_FUNCTION.PLAY_PAUSE;
                    break;
                case TAP_ACTION.TRIPPLE:
                    functions.RightTripplePress = BUTTON_FUNCTION.PLAY_PAUSE;
                    break;
                case TAP_ACTION.HOLD_2_SEC:
                    functions.RightHold2Seconds = BUTTON_FUNCTION.PLAY_PAUSE;
                    break;
                case TAP_ACTION.DBL_PRESS_LNG_HOLD:
                    functions.RightDoublePressThenLongHold = BUTTON_FUNCTION.PLAY_PAUSE;
                    break;
            }

            switch (RightSkipBackFunction.Type)
            {
                case TAP_ACTION.SINGLE:
                    functions.RightSinglePress = BUTTON_FUNCTION.SKIP_BACK;
                    break;
                case TAP_ACTION.DOUBLE:
                    functions.RightDoublePress = BUTTON_FUNCTION.SKIP_BACK;
                    break;
                case TAP_ACTION.TRIPPLE:
                    functions.RightTripplePress = BUTTON_FUNCTION.SKIP_BACK;
                    break;
                case TAP_ACTION.HOLD_2_SEC:
                    functions.RightHold2Seconds = BUTTON_FUNCTION.SKIP_BACK;
                    break;
                case TAP_ACTION.DBL_PRESS_LNG_HOLD:
                    functions.RightDoublePressThenLongHold = BUTTON_FUNCTION.SKIP_BACK;
                    break;
            }

            switch (RightSkipForwardFunction.Type)
            {
                case TAP_ACTION.SINGLE:
                    functions.RightSinglePress = BUTTON_FUNCTION.SKIP_FORWARD;
                    break;
                case TAP_ACTION.DOUBLE:
                    functions.RightDoublePress = BUTTON_FUNCTION.SKIP_FORWARD;
                    break;
                case TAP_ACTION.TRIPPLE:
                    functions.RightTripplePress = BUTTON_FUNCTION.SKIP_FORWARD;
                    break;
                case TAP_ACTION.HOLD_2_SEC:
                    functions.RightHold2Seconds = BUTTON_FUNCTION.SKIP_FORWARD;
                    break;
                case TAP_ACTION.DBL_PRESS_LNG_HOLD:
                    functions.RightDoublePressThenLongHold = BUTTON_FUNCTION.SKIP_FORWARD;
                    break;
            }

            switch (RightSmartAssistantFunction.Type)
            {
                case TAP_ACTION.SINGLE:
                    functions.RightSinglePress = BUTTON_FUNCTION.SMART_ASSISTANT;
                    break;
                case TAP_ACTION.DOUBLE:
                    functions.RightDoublePress = BUTTON_FUNCTION.SMART_ASSISTANT;
                    break;
                case TAP_ACTION.TRIPPLE:
                    functions.RightTripplePress = BUTTON_FUNCTION.SMART_ASSISTANT;
                    break;
                case TAP_ACTION.HOLD_2_SEC:
                    functions.RightHold2Seconds = BUTTON_FUNCTION.SMART_ASSISTANT;
                    break;
                case TAP_ACTION.DBL_PRESS_LNG_HOLD:
                    functions.RightDoublePressThenLongHold = BUTTON_FUNCTION.SMART_ASSISTANT;
                    break;
            }

            switch (RightGameModeFunction.Type)
            {
                case TAP_ACTION.SINGLE:
                    functions.RightSinglePress = BUTTON_FUNCTION.GAME_MODE;
                    break;
                case TAP_ACTION.DOUBLE:
                    functions.RightDoublePress = BUTTON_FUNCTION.GAME_MODE;
                    break;
                case TAP_ACTION.TRIPPLE:
                    functions.RightTripplePress = BUTTON_FUNCTION.GAME_MODE;
                    break;
                case TAP_ACTION.HOLD_2_SEC:
                    functions.RightHold2Seconds = BUTTON_FUNCTION.GAME_MODE;
                    break;
                case TAP_ACTION.DBL_PRESS_LNG_HOLD:
                    functions.RightDoublePressThenLongHold = BUTTON_FUNCTION.GAME_MODE;
                    break;
            }

            return functions;
        }

        /// <summary>
        /// Like the left properties, these are notified only when replaced; in-place Name and Type
        /// changes from SwitchFunctions bypass these setters.
        /// </summary>
        public Option<TAP_ACTION> RightPlayPauseFunction
        {
            get => _rightPlayPauseOption;
            set
            {
                _rightPlayPauseOption = value;
                OnPropertyChanged("RightPlayPauseFunction");
            }
        }
        public Option<TAP_ACTION> RightSkipForwardFunction
        {
            get => _rightSkipForwardOption;
            set
            {
                _rightSkipForwardOption = value;
                OnPropertyChanged("RightSkipForwardFunction");
            }
        }
        public Option<TAP_ACTION> RightSkipBackFunction
        {
            get => _rightSkipBackOption;
            set
            {
                _rightSkipBackOption = value;
                OnPropertyChanged("RightSkipBackFunction");
            }
        }
        public Option<TAP_ACTION> RightSmartAssistantFunction
        {
            get => _rightSmartAssistantOption;
            set
            {
                _rightSmartAssistantOption = value;
                OnPropertyChanged("RightSmartAssistantFunction");
            }
        }
        public Option<TAP_ACTION> RightGameModeFunction
        {
            get => _rightGameModeOption;
            set
            {
                _rightGameModeOption = value;
                OnPropertyChanged("RightGameModeFunction");
            }
        }
        #endregion
    }
}
