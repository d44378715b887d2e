using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using RENNONOR.Core;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Services.Compress;
using RENNONOR.Core.Services.Device;
using RENNONOR.Presentation.Mobile.Localization;
using RENNONOR.Presentation.Mobile.Services.Dialog;
using RENNONOR.Presentation.Mobile.Services.Dropbox;
using RENNONOR.Presentation.Mobile.ViewModel.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.ViewModel.FeedbackViewModel
{
    /// <summary>
    /// Feedback screen view model; the FEEDBACK_MODE passed to Start only decides the title.
    /// </summary>
    public class FeedbackViewModel : MobileBaseViewModel<FEEDBACK_MODE>
    {
        #region Attributes

        /// <summary>
        /// Screenshoot List image added event
        /// </summary>
        public Action<bool> ShowListScreenshotsAction;

        /// <summary>
        /// Compress manager
        /// </summary>
        ICompress _compressManager;

        /// <summary>
        /// Dropbox manager
        /// </summary>
        IDropbox _dropboxManager;

        /// <summary>
        /// Device manager
        /// </summary>
        IDevice _deviceManager;

        /// <summary>
        /// Main title
        /// </summary>
        String _title;

        /// <summary>
        /// User improvement description 
        /// </summary>
        String _description;

        /// <summary>
        /// Determines if the feedback is valid or not.
        /// False if description is empty
        /// True if description is non empty
        /// </summary>
        Boolean _isValidFeedback;

        /// <summary>
        /// Screenshoot list image
        /// </summary>
        ObservableCollection<Screenshot> _screenshootList;

        /// <summary>
        /// User improvement user impact text
        /// </summary>
        String _feedbackType;

        /// <summary>
        /// Back clicked command
        /// </summary>
        private ICommand _backClickedCommand;

        /// <summary>
        /// Image picker clicked command
        /// </summary>
        private ICommand _showImagePickerClickedCommand;

        /// <summary>
        /// Screenshot deted command
        /// </summary>
        private ICommand _screenshotDeletedCommand;

        /// <summary>
        /// Cancel clicked command
        /// </summary>
        private ICommand _cancelClickedCommand;

        /// <summary>
        /// Send clicked command
        /// </summary>
        private ICommand _sendClickedCommand;

        /// <summary>
        /// Feedback types clicked command
        /// </summary>
        private ICommand _feedbackTypesClickedCommand;

        /// <summary>
        /// Support technical clicked command
        /// </summary>
        private ICommand _technicalSupportClickedCommand;

        /// <summary>
        /// Popup ok clicked command
        /// </summary>
        private ICommand _popupOkClickedCommand;

        #endregion

        /// <summary>
        /// The feedback type subscription made here stays active until OnDisappearing removes it.
        /// </summary>
        public FeedbackViewModel()
        {
            // The dialog service may already be set; it is resolved only when it is missing.
            if (CustomAlertDialogs == null)
            {
                CustomAlertDialogs = RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();
            }

            _deviceManager = RENNONORLocator.Instance.Resolve<IDevice>();

            // Receives the type picked on FeedbackTypesViewModel. Only senders of that type reach
            // this callback, so this instance's own send in FeedbackTypesCommand never arrives
            // here.
            MessagingCenter.Subscribe<FeedbackTypesViewModel, String>(this, "MESSAGING_FEEDBACK_TYPE", FeedbackTypesViewModelCallback);
        }

        #region User Interface Callbacks

        /// <summary>
        /// Back clicked action
        /// </summary>
        public void BackCommand()
        {
            //Clear fields
            ClearFields();
            //Clear action
            ShowListScreenshotsAction = null;
            //Navigate to previous screen
            NavigateToPreviousScreen();
        }

        #endregion

        #region Start override methods

        /// <summary>
        /// Init runs synchronously, so the screen is set up before the returned task completes.
        /// </summary>
        public override Task Start(FEEDBACK_MODE feedback)
        {
            Init(feedback);

            return Task.FromResult(true);
        }

        #endregion

        #region ViewModel overrides

        /// <summary>
        /// Recomputes IsValidFeedback from the current Description each time the screen is shown.
        /// </summary>
        public void OnAppearing()
        {
            CheckFeedback();
        }

        /// <summary>
        /// After this, type choices sent from FeedbackTypesViewModel no longer update FeedbackType
        /// here.
        /// </summary>
        public void OnDisappearing()
        {
            //Unsubscribe
            MessagingCenter.Unsubscribe<FeedbackTypesViewModel>(this, "MESSAGING_FEEDBACK_TYPE");
        }

        #endregion

        #region Methods

        /// <summary>
        /// Inits this module
        /// </summary>
        /// <param name="feedbackMode">Feedback mode</param>
        void Init(FEEDBACK_MODE feedbackMode)
        {
            //Title
            Title = Utilities.Utilities.LocalizedName(feedbackMode);
            //Screenshoot list
            ScreenshootList = null;
            // Setting null and then a new collection raises two change notices, so bindings always
            // see a fresh, empty list.
            ScreenshootList = new ObservableCollection<Screenshot>();
            //Hide screenshot list image and footer buttons
            ShowListScreenshotsAction?.Invoke(false);
        }


        void CheckFeedback()
        {
            // Only null or empty text counts as invalid; a description made only of spaces passes.
            IsValidFeedback = !string.IsNullOrEmpty(Description);
        }

        /// <summary>
        /// Shows image picker command
        /// </summary>
        async Task ShowImagePickerCommand()
        {
            //Check and Request Gallery permissions
            if (await CheckAndRequestGalleryPermission() == PermissionStatus.Granted)
            {
                // The picker opens only when the final status is Granted; any other status does
                // nothing.
                Logger.D("Photo Gallery permission has just being granted!");
                //Pick photo
                var photo = await MediaPicker.PickPhotoAsync(new MediaPickerOptions());
                // A null photo means the picker was closed without a choice; the list stays
                // visible if it already holds images.
                if (photo != null)
                {
                    //Add preview image in Screenshoot list
                    ScreenshootList.Add(new Screenshot() { ScreenShootPath = photo.FullPath });
                    //Show image
                    ShowListScreenshotsAction(true);
                }
                else
                {
                    //Hide image
                    if (!ScreenshootList.Any())
                    {
                        ShowListScreenshotsAction(false);
                    }
                }
            }
        }

        /// <summary>
        /// Returns without prompting when already granted, or when denied on iOS. In every other
        /// case the permission is requested and that result is returned.
        /// </summary>
        async Task<PermissionStatus> CheckAndRequestGalleryPermission()
        {
            var status = await Permissions.CheckStatusAsync<Permissions.Photos>();
            if (status == PermissionStatus.Granted)
            {
                Logger.D("Photo Gallery permission is granted!");
                return status;
            }
            else
            {
                Logger.D("Photo Gallery permission not granted!");
                //IOS specifi behaviour
                if (status == PermissionStatus.Denied && GlobalState.Instance.NativePlatform == NATIVE_PLATFORM.IOS)
                {
                    return status;
                }
            }
            //Ok, we request the permission
            status = await Permissions.RequestAsync<Permissions.Photos>();

            return status;
        }


        /// <summary>
        /// The list is hidden once the last screenshot is removed.
        /// </summary>
        void OnScreenshtDeleted(Screenshot screenshot)
        {
            ScreenshootList.Remove(screenshot);
            //Hide image
            if (!ScreenshootList.Any())
            {
                ShowListScreenshotsAction(false);
            }
        }

        void CancelCommand()
        {
            //Clear fields
            ClearFields();
            //Go to previous screen
            NavigateToPreviousScreen();
        }

        /// <summary>
        /// Runs when the thank-you dialog is closed; the send date is saved before the fields are
        /// cleared.
        /// </summary>
        void PopupOkCommand()
        {
            //Save last feedback date
            RateService.SaveDateTimeUserSentImproveFeedback();
            //Clear data
            ClearFields();
            //Go to previous screen
            NavigateToPreviousScreen();
        }

        /// <summary>
        /// ScreenshootList is left null, so Start must run again before images can be added.
        /// ShowListScreenshotsAction must still be set here; BackCommand clears it only after this
        /// call.
        /// </summary>
        void ClearFields()
        {
            ScreenshootList?.Clear();
            ScreenshootList = null;
            Description = string.Empty;
            //Hide screenshot list image and footer buttons
            ShowListScreenshotsAction(false);
        }

        async Task FeedbackTypesCommand()
        {
            // Nothing is sent when no type has been chosen yet.
            if (!String.IsNullOrEmpty(FeedbackType))
            {
                MessagingCenter.Send(this, "MESSAGING_FEEDBACK_TYPE", FeedbackType);
            }

            //Go to feedback types screen
            await MobileNavigation.NavigateToAsync<FeedbackTypesViewModel>();
        }

        async Task SupportTechnicalCommand()
        {
            //Constant interface
            IConstants constants = DependencyService.Get<IConstants>();
            //Go to contact us website
            await OpenBrowserInAppOrApp(constants.ContactUsLink);
        }

        /// <summary>
        /// Runs as async void from SendClickedCommand, so nothing awaits it. A failed compression
        /// or a false upload result shows no dialog and keeps all fields.
        /// </summary>
        async void SendCommand()
        {
            //Check if device has a valid internet connection
            if (_deviceManager.IsInternetEnabled())
            {
                //User screenshot list and user experience description
                CompressObject compressObject = GetCompressObject(ScreenshootList);
                //Compress manager
                if (_compressManager == null)
                {
                    // The compress and Dropbox managers are resolved on the first send and reused
                    // afterwards.
                    _compressManager = RENNONORLocator.Instance.Resolve<ICompress>();
                }
                //Compress files
                if (_compressManager.CompressFiles(compressObject))
                {
                    //Zip file convert to byte Array
                    byte[] zipFileBytes = _compressManager.ConvertFileToByteArray(compressObject.ZipName);
                    //Dropbox manager
                    if (_dropboxManager == null)
                    {
                        _dropboxManager = RENNONORLocator.Instance.Resolve<IDropbox>();
                    }
                    //Constant interface
                    IConstants constants = DependencyService.Get<IConstants>();
                    //Upload file to dropbox
                    if (await _dropboxManager.UploadFileToDropbox(compressObject.ZipName, constants.DropboxAccessToken, constants.DropboxPath, zipFileBytes))
                    {
                        //Custom alert dialog
                        if (CustomAlertDialogs == null)
                        {
                            // Clearing and navigation happen only through PopupOkCommand, after
                            // the user closes this dialog.
                            CustomAlertDialogs = RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();
                        }
                        //Alert dialog content
                        CustomAlertDialogs.BuildSimpleDialog(
                                Localized.ThankYou,
                                Localized.FeedbackSumitted,
                                Localized.Close, true, null,
                                param => PopupOkCommand());
                        CustomAlertDialogs.Show();
                    }
                }
            }
            else
            {
                //Custom alert dialog
                CustomAlertDialogs.BuildSimpleDialog(
                    Localized.Important,
                    Localized.InternetConnection,
                    Localized.Close, true, null, null);
                CustomAlertDialogs.Show();
            }
        }

        CompressObject GetCompressObject(IEnumerable<Screenshot> screenshots)
        {
            CompressObject compressObject = new CompressObject();

            //Zip file name generated from the current date, with the feedback type if any
            string now = RENNONOR.Core.Utilities.Utilities.String(DateTime.Now);
            // The timestamp is read once, so the zip and text names share it. With type Bug the
            // names become <now>_Bug.zip and <now>.txt.
            string zipName = string.IsNullOrEmpty(FeedbackType) ? now + ".zip" : now + "_" + FeedbackType + ".zip";
            compressObject.ZipName = zipName;
            //Text file name generated from the current date
            compressObject.TextFileName = now + ".txt";
            //Text info gathered on user interface
            compressObject.TextInfo = GetUserInfo(FeedbackType, Description);
            //Images path
            compressObject.ImagesPath = GetImagesPath(screenshots);
            return compressObject;
        }

        /// <summary>
        /// With type "Bug" and text "Crash" this returns "*Feedback Type:* Bug\n*Experience
        /// Description:* Crash". If both are empty, it returns an empty string.
        /// </summary>
        String GetUserInfo(String feedbackType, String experienceDescription)
        {
            String total = "";
            if (!string.IsNullOrEmpty(feedbackType))
                total += $"*Feedback Type:* {feedbackType}\n";

            if (!string.IsNullOrEmpty(experienceDescription))
                total += $"*Experience Description:* {experienceDescription}";

            return total;
        }

        /// <summary>
        /// Paths keep the order in which screenshots were added.
        /// </summary>
        List<String> GetImagesPath(IEnumerable<Screenshot> screenshots)
        {
            var items = new List<String>();
            foreach (var screenshot in screenshots)
            {
                items.Add(screenshot.ScreenShootPath);
            }

            return items;
        }

        #endregion

        #region Messaging Center Callbacks

        /// <summary>
        /// The value is taken only when the sender's title equals the upper-cased localized
        /// FeedbackType text. Messages from the same sender type with another title are ignored.
        /// </summary>
        void FeedbackTypesViewModelCallback(FeedbackTypesViewModel sender, String arg)
        {
            if (sender.Title == Localized.FeedbackType.ToUpper())
            {
                FeedbackType = arg;
            }
        }

        #endregion

        #region Getter and setters

        public String Title
        {
            get => _title;
            set
            {
                _title = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each assignment also refreshes IsValidFeedback, including the reset in ClearFields.
        /// </summary>
        public String Description
        {
            get => _description;
            set
            {
                _description = value;
                OnPropertyChanged();
                //Check
                CheckFeedback();
            }
        }

        public Boolean IsValidFeedback
        {
            get => _isValidFeedback;
            set
            {
                _isValidFeedback = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<Screenshot> ScreenshootList
        {
            get => _screenshootList;
            set
            {
                _screenshootList = value;
                OnPropertyChanged();
            }
        }

        public String FeedbackType
        {
            get => _feedbackType;
            set
            {
                _feedbackType = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each command is created on first access and then reused.
        /// </summary>
        public ICommand BackClickedCommand => _backClickedCommand ?? (_backClickedCommand = new Command(() => BackCommand()));

        public ICommand ShowImagePickerClickedCommand => _showImagePickerClickedCommand ?? (_showImagePickerClickedCommand = new Command(async () => await ShowImagePickerCommand()));

        public ICommand ScreenshotDeletedCommand => _screenshotDeletedCommand ?? (_screenshotDeletedCommand = new Command<Screenshot>((args) => OnScreenshtDeleted(args)));

        public ICommand CancelClickedCommand => _cancelClickedCommand ?? (_cancelClickedCommand = new Command(() => CancelCommand()));

        /// <summary>
        /// The command returns before the upload ends, so a second tap can start another send.
        /// </summary>
        public ICommand SendClickedCommand => _sendClickedCommand ?? (_sendClickedCommand = new Command(() => SendCommand()));

        public ICommand FeedbackTypeClickedCommand => _feedbackTypesClickedCommand ?? (_feedbackTypesClickedCommand = new Command(async () => await FeedbackTypesCommand()));

        public ICommand TechnicalSupportClickedCommand => _technicalSupportClickedCommand ?? (_technicalSupportClickedCommand = new Command(async () => await SupportTechnicalCommand()));

        public ICommand PopupOkClickedCommand => _popupOkClickedCommand ?? (_popupOkClickedCommand = new Command(() => PopupOkCommand()));
        #endregion
    }
}
