using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;

using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Events;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.Endpoints.EventArgs;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows.EventArgs;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.InputOutputs.FWUpdate;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.ProductManager;
using System.Timers;
using System.Linq;
using static RENNONOR.Core.Products.Settings.ProductSetting;

namespace RENNONOR.Core.Products
{
    /// <summary>
    /// Abstract base for one headset model. The base versions of the template members throw
    /// MissingMethodException, so a subclass must override every one that gets used.
    /// </summary>
    public abstract class Product
    {
        /// <summary>
        /// A flag controlled by the UI to indicate when 'Connect' button is pressed, but
        /// no endpoints have yet connected.  In this case the connect button should be 
        /// dosabled/grayed out.
        /// </summary>
        public bool IsConnecting = false;
        public Action<Product, CONNECTION_STATE> ProductConnectionStateChanged { get; set; }
        public Action<Error> EndpointError { get; set; }
        public Version FirmwareVersion { get; protected internal set; }
        public Version LatestFirmwareVersion { get; set; }
        public FW_RELEASE_PRIORITY LatestFirmwarePriority { get; set; }
        public ReleaseNotes LatestFirmwareReleaseNotes { get; set; }

        /// <summary>
        /// Raised by OnLoaded with the running and latest firmware versions, the release priority
        /// and notes, and whether the load was made for an update retry.
        /// </summary>
        public Action<Product, Version, Version, FW_RELEASE_PRIORITY, ReleaseNotes, bool> Loaded { get; set; }
        /// <summary>
        /// Raised by OnLoadFailed with the error and the load's update-retry flag.
        /// </summary>
        public Action<Product, Error, bool> LoadFailed { get; set; }
        /// <summary>
        /// Raised once an unload requested with discoveryCallback set has finished; the flag says
        /// whether the unload happened during an update.
        /// </summary>
        public Action<Product, bool> Unloaded { get; set; }
        public Action<Product, float> UpdateProgress { get; set; }
        public Action<Product, Version> UpdateComplete { get; set; }
        public Action<Product, Error> UpdateFailed { get; set; }
        /// <summary>
        /// Raised when a workflow of this product fails with INCONSISTENT_STATE, the error the
        /// workflow manager also reports as PollingFailed: the connection cannot be recovered.
        /// </summary>
        public Action<Product, Error> UnrecoverFailed { get; set; }
        /// <summary>
        /// Raised by products with a separate console (GIP) endpoint when that endpoint connects
        /// (true) or changes to any other state (false).
        /// </summary>
        public Action<bool> GipProductConnected { get; set; }
        /// <summary>
        /// Set by the product manager: raised when an endpoint of this product is newly attached
        /// and when the last attached endpoint goes away.
        /// </summary>
        public Action<Product> ProductAvailable { get; set; }
        public Action<Product> ProductUnavailable { get; set; }

        /// <summary>
        /// Template members: each base getter throws, so reading one that a subclass has not
        /// overridden fails at runtime.
        /// </summary>
        public virtual USB_PID ProductIdentifier { get { throw (new MissingMethodException("Template method. Override in subclass.")); } set { throw (new MissingMethodException("Template method. Override in subclass.")); } }
        public virtual string CodeName { get { throw (new MissingMethodException("Template method. Override in subclass.")); } }
        public virtual string MarketingName { get { throw (new MissingMethodException("Template method. Override in subclass.")); } }
        public virtual string ConsoleName { get { throw (new MissingMethodException("Template method. Override in subclass.")); } }

        /// <summary>
        /// The endpoint the product runs on in normal operation. Subclasses assign it, and the
        /// bootloader endpoint, in their constructor before RegisterEndpointActionHandlers.
        /// </summary>
        public ProductEndpoint ApplicationEndpoint { get; set; }
        /// <summary>
        /// The endpoint the device shows while it is in its bootloader (firmware update) mode.
        /// </summary>
        public ProductEndpoint BootloaderEndpoint { get; set; }

        /// <summary>
        /// A new list of the application and bootloader endpoints on every read; an endpoint that
        /// is not set is left out.
        /// </summary>
        public virtual List<ProductEndpoint> Endpoints
        {
            get
            {
                List<ProductEndpoint> endpoints = new List<ProductEndpoint>();
                if (ApplicationEndpoint != null)
                {
                    endpoints.Add(ApplicationEndpoint);
                }
                if (BootloaderEndpoint != null)
                {
                    endpoints.Add(BootloaderEndpoint);
                }
                return endpoints;
            }
        }

        /// <summary>
        /// Used to enforce a minimum period between settings being applied.
        /// If a new setting comes in before this period elapses, discard the 
        /// old setting and then, upon this period elapsing, pass the new one.
        /// </summary>
        public virtual double MinSettingApplicationPeriod { get { return 1000; } }

        /// <summary>
        /// Read by Load with mock set to true and by RestoreDefaults on a mock-loaded product. These
        /// settings are reported as if they had been read from the device.
        /// </summary>
        protected virtual HashSet<ProductSetting> MockSettings { get { throw (new MissingMethodException("Template method. Override in subclass.")); } }

        /// <summary>
        /// The setting types each poll asks for. An empty set means the product's poll workflow
        /// reads everything at once; null (the base) means the product is not polled at all, so
        /// OnLoaded starts no poll timer.
        /// </summary>
        protected virtual HashSet<Type> PollSettingTypes { get { return null; } }

        /// <summary>
        /// Handled by subclasses to determine if the product is connected.
        /// </summary>
        public virtual ProductEndpoint ConnectedEndpoint
        {
            // Returns the first endpoint in the CONNECTED state, or null if there is none.
            // IsConnected and SendMessage depend on this.
            get
            {
                foreach (ProductEndpoint endpoint in this.Endpoints)
                {
                    if (endpoint.ConnectionState == CONNECTION_STATE.CONNECTED)
                    {
                        return endpoint;
                    }
                }
                return null;
            }
        }

        public bool IsConnected { get { return ConnectedEndpoint != null; } }

        /// <summary>
        /// True while the connected endpoint is the bootloader one.
        /// </summary>
        public bool IsInBootloaderMode { get { return BootloaderEndpoint != null && ConnectedEndpoint == BootloaderEndpoint; } }

        /// <summary>
        /// Set when the bootloader endpoint becomes available, so the UI knows the connection that
        /// follows is a bootloader-mode one.
        /// </summary>
        public bool IsTryingToConnectInBootloaderMode { get; set; }

        /// <summary>
        /// True while at least one endpoint has a device present (in any state but DETACHED or
        /// NOT_AVAILABLE).
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                return Endpoints.Any(endpoint => endpoint.ConnectionState != CONNECTION_STATE.DETACHED && endpoint.ConnectionState != CONNECTION_STATE.NOT_AVAILABLE);
            }
        }

        /// <summary>
        /// Set by OnLoaded and cleared when the product is unloaded or its load fails.
        /// </summary>
        public bool IsLoaded { get; protected set; }

        /// <summary>
        /// Set by BeginFirmwareUpdate and cleared when the update completes or fails.
        /// </summary>
        public bool IsUpdating { get; protected set; }

        /// <summary>
        /// Set by the firmware update screens when they unload the product in order to load it
        /// again for the update; they clear it themselves.
        /// </summary>
        public bool UnloadDuringUpdating { get; set; }

        public IWorkflowManager WorkflowManager { get; private set; }

        private IAnalyticsLogger AnalyticsLogging { get; set; }
        public bool IsMockLoaded { get; set; }

        /// <summary>
        /// Whether the unload that is running raises Unloaded when it finishes.
        /// </summary>
        private bool UnloadDiscoveryCallback { get; set; }
        
        /// <summary>
        /// A dictionary that holds the last known "good" settings of each 'ProductSetting' type.
        /// </summary>
        protected Dictionary<Type, ProductSetting> LastKnownGoodSettings { get; set; }
        /// <summary>
        /// Holds at most one setting per runtime type, because ApplySetting drops an older queued
        /// setting of the same type before adding the new one. The timer drains the list from the
        /// front.
        /// </summary>
        protected List<ProductSetting> QueuedSettings { get; set; }
        /// <summary>
        /// The timer used to throttle the frequency that settings are automatically applied to the product.
        /// </summary>
        private Timer QueuedSettingsTimer { get; set; }
        /// <summary>
        /// Guards QueuedSettings and QueuedSettingsTimer, which the caller's thread and the timer's
        /// thread both change. A setting is applied outside it, as applying runs workflows.
        /// </summary>
        readonly object LOCK_QueuedSettings = new object();
        /// <summary>
        /// The types of settings that are being applied to the product.
        /// </summary>
        protected HashSet<Type> PendingSettings { get; set; }

        // The update timer
        protected Timer PollSettingsTimer { get; set; }
        protected virtual double PollSettingsInterval
        {
            get
            {
                return 1000.0;
            }
        }

        /// <summary>
        /// Event provided to clients of RENNONOR so that product connectio state changes can be
        /// used to trigger UI events and other client-managed events.
        /// </summary>
        public event EventHandler<EndpointConnectionStateChangedEventArgs> EndpointConnectionStateChanged;

        /// <summary>
        /// The services are resolved from the locator, so the locator must be set up before any
        /// product is built. RegisterWorkflowEventHandlers is virtual, so an override runs before
        /// the subclass constructor body.
        /// </summary>
        protected Product()
        {
            Logger.T("");
            WorkflowManager = RENNONORLocator.Instance.Resolve<IWorkflowManager>();
            AnalyticsLogging = RENNONORLocator.Instance.Resolve<IAnalyticsLogger>();
            LastKnownGoodSettings = new Dictionary<Type, ProductSetting>();
            QueuedSettings = new List<ProductSetting>();
            QueuedSettingsTimer = null;
            PendingSettings = new HashSet<Type>();
            IsMockLoaded = false;
            RegisterWorkflowEventHandlers();
        }

        /// <summary>
        /// Loads the product: the first argument is the mock flag, the second tells the Loaded and
        /// LoadFailed handlers that the load is for an update retry, the third clears the workflow
        /// queue first. (The parameter names are the ones the callers pass by name.)
        /// </summary>
        public virtual void Load(bool updateFW = false, bool activateUpdate = false, bool startDiscovery = true)
        {
            bool mock = updateFW;
            bool forUpdateRetry = activateUpdate;
            bool clearQueue = startDiscovery;

            Logger.I(string.Format("[Product] Load(): {0}, mock: {1}, forUpdateRetry: {2}, clearQueue: {3}", GetType().Name, mock, forUpdateRetry, clearQueue));

            //Don't actually set data, just send as if we did to avoid
            //having to handle HW version data and settings.
            if (mock)
            {
                IsMockLoaded = true;

                // Not a real FW version.
                Version runningFWVersion = new Version { MajorVersion = 100, MinorVersion = 0, ReleaseVersion = 0 };

                Version latestFWVersion = new Version { MajorVersion = 0, MinorVersion = 0, ReleaseVersion = 0 };

                ReleaseNotes fwReleaseNotes = new ReleaseNotes
                {
                    ProductId = (ushort)ProductIdentifier,
                    ReleaseTextNote = "<Fake release notes>"
                };

                // This runs synchronously, so the Loaded handler fires before Load returns.
                OnLoaded(MockSettings, runningFWVersion, latestFWVersion, FW_RELEASE_PRIORITY.LOW, fwReleaseNotes, forUpdateRetry);

            } else
            {
                // Reset so that ApplySetting goes to the device again after a real load that
                // follows a mock one.
                IsMockLoaded = false;

                // Make sure there's no action pending in the workflow manager.
                if (clearQueue)
                {
                    WorkflowManager.ClearQueue();
                }

                // The queue is cleared first so that the load workflow does not wait behind stale
                // actions.
                Load(new LoadProductWorkflowInput(this, forUpdateRetry));
            }
        }

        /// <summary>
        /// Stops polling and runs the unload workflow, which disconnects the application endpoint.
        /// With discoveryCallback set, Unloaded is raised when the unload has finished.
        /// </summary>
        public virtual void Unload(bool discoveryCallback = false, bool duringUpdate = false)
        {
            Logger.I(string.Format("[Product] Unload(): {0}, discoveryCallback: {1}, duringUpdate: {2}", GetType().Name, discoveryCallback, duringUpdate));

            UnloadDiscoveryCallback = discoveryCallback;

            StopPollSettingsTimer();

            Unload(new UnloadProductWorkflowInput(this, duringUpdate));
        }

        /// <summary>
        /// Throttles writes to the device. The first call with no timer running is applied at once
        /// and opens a window of MinSettingApplicationPeriod. Calls made inside the window are
        /// queued, and a newer value replaces a queued one of the same type. Example with 1000 ms:
        /// volume 5 at t=0 is applied; volume 6 at t=200 is queued; volume 7 at t=600 replaces 6;
        /// at t=1000 volume 7 is applied and the window restarts; at t=2000 the queue is empty and
        /// the timer is cleared.
        /// </summary>
        public virtual void ApplySetting(ProductSetting setting)
        {
            Logger.T(String.Format("ApplySetting(): {0}", setting));

            // No device is involved here. The setting is reported as updated and broadcast so the
            // UI follows it, and it is never marked pending.
            if (IsMockLoaded)
            {
                Logger.D("Product is MockLoaded -- skipping setting application.");
                OnSettingUpdated(setting, broadcast: true);
                return;
            }

            // Marked pending before it is applied or queued. Only CheckRemovePendingSetting clears
            // it, and only for APPLY-origin settings.
            PendingSettings.Add(setting.GetType());

            // Analytics are logged when the setting is requested. OnSettingUpdated logs again when
            // the product reports the value.
            if (setting.Origin == ORIGIN.APPLY)
            {
                if (setting is IAnalyticSetting)
                {
                    AnalyticsLogging.ApplySettingOnProductEvent(setting as IAnalyticSetting);
                }
            } else if (setting.Origin == ORIGIN.LOAD)
            {
                if (setting is IAnalyticSetting)
                {
                    AnalyticsLogging.LoadSettingOnProductEvent(setting as IAnalyticSetting);
                }
            }

            lock (LOCK_QueuedSettings)
            {
                // While the timer runs, the setting is queued.
                if (QueuedSettingsTimer != null)
                {
                    // If there's already a new setting of this type in the queueu, remove it
                    // since it's now out of date.
                    foreach (ProductSetting queuedSetting in QueuedSettings)
                    {
                        // The item is removed during the foreach, so the loop must break straight away.
                        // Moving the enumerator on after the list has changed throws
                        // InvalidOperationException.
                        if (queuedSetting.GetType() == setting.GetType())
                        {
                            QueuedSettings.Remove(queuedSetting);
                            break;
                        }
                    }


                    // Enqueue the new setting.
                    QueuedSettings.Add(setting);
                    return;
                }
            }

            //Simplest case where there are no pending timeouts or existing settings in the queue.
            // _ApplySetting starts the timer, so the next call within the period is queued
            // instead of applied.
            _ApplySetting(setting);
        }

        /// <summary>
        /// Asks the device to restore its factory defaults; OnRestoreDefaultsCompleted reports the
        /// settings it then has.
        /// </summary>
        public virtual void RestoreDefaults()
        {
            Logger.I(string.Format("[Product] RestoreDefaults(): {0}", GetType().Name));

            // No device is involved here, as in ApplySetting: the mock settings are reported as
            // the restored ones.
            if (IsMockLoaded)
            {
                OnRestoreDefaultsCompleted(MockSettings);
                return;
            }

            RestoreDefaults(new RestoreDefaultsWorkflowInput(this));
        }

        /// <summary>
        /// Starts the firmware update. Progress, completion and failure are reported through
        /// UpdateProgress, UpdateComplete and UpdateFailed.
        /// </summary>
        public virtual void BeginFirmwareUpdate()
        {
            Logger.I(string.Format("[Product] BeginFirmwareUpdate(): {0}, current: {1}, latest: {2}", GetType().Name, FirmwareVersion, LatestFirmwareVersion));

            IsUpdating = true;

            UpdateFirmware(new UpdateFWWorkflowInput(this));
        }

        /// <summary>
        /// Drops what the product still has to send to the device before the device is reset:
        /// polling stops and the queued and pending settings are cleared.
        /// </summary>
        public virtual void Reset()
        {
            Logger.I(string.Format("[Product] Reset(): {0}", GetType().Name));

            StopPollSettingsTimer();

            lock (LOCK_QueuedSettings)
            {
                QueuedSettings.Clear();
            }
            PendingSettings.Clear();
        }

        /// <summary>
        /// IsConnecting is cleared for every state and set again only for CONNECTING. Clients get
        /// EndpointConnectionStateChanged before the ProductManager is told.
        /// </summary>
        protected virtual void OnEndpointConnectionStateChanged(ProductEndpoint endpoint, CONNECTION_STATE previousState, CONNECTION_STATE newState)
        {
            Logger.T(string.Format("endpoint: {0}, previousState: {1}, newState: {2}", endpoint, previousState, newState));
            IsConnecting = false;

            /// Notify the client.  Does not bubble up to RENNONORSession event listeners!
            if (EndpointConnectionStateChanged != null)
            {
                EndpointConnectionStateChangedEventArgs eventArgs = new EndpointConnectionStateChangedEventArgs(this, endpoint, newState);
                EndpointConnectionStateChanged(this, eventArgs);
            }

            if (newState == CONNECTION_STATE.CONNECTING)
            {
                IsConnecting = true;
            }

            // Stop polling if no endpoint is connected
            if (this.ConnectedEndpoint == null) {
                StopPollSettingsTimer();
            }

            // A device that has just been plugged in (or found) makes the product available; the
            // last endpoint going away makes it unavailable.
            if (newState == CONNECTION_STATE.DISCONNECTED && (previousState == CONNECTION_STATE.DETACHED || previousState == CONNECTION_STATE.NOT_AVAILABLE))
            {
                OnAvailable();
            }
            else if ((newState == CONNECTION_STATE.DETACHED || newState == CONNECTION_STATE.NOT_AVAILABLE) && !IsAvailable)
            {
                OnUnavailable();
            }

            /// Notify the ProductManager so that things like RENNONORSession event listeners are triggers from RENNONOR code.
            ProductConnectionStateChanged?.Invoke(this, newState);
        }

        public virtual void OnEndpointError(ProductEndpoint endpoint, Error error)
        {
            Logger.T(String.Format("[{0}] OnEndpointError(): {1}, {2}", CodeName, endpoint, error));

            // Nothing is raised if no handler has been assigned.
            EndpointError?.Invoke(error);
        }

        /// <summary>
        /// Tells the product manager that this product can be loaded.
        /// </summary>
        public virtual void OnAvailable()
        {
            Logger.I(string.Format("[Product] OnAvailable(): {0}", GetType().Name));

            ProductAvailable?.Invoke(this);
        }

        /// <summary>
        /// Tells the product manager that this product is gone.
        /// </summary>
        public virtual void OnUnavailable()
        {
            Logger.I(string.Format("[Product] OnUnavailable(): {0}", GetType().Name));

            IsTryingToConnectInBootloaderMode = false;

            ProductUnavailable?.Invoke(this);
        }

        /// <summary>
        /// Starts the product manager's discovery.
        /// </summary>
        public virtual void StartDiscovery()
        {
            Logger.T();
            RENNONORLocator.Instance.Resolve<IProductManager>().StartDiscovery();
        }

        /// <summary>
        /// Stops the product manager's discovery.
        /// </summary>
        public virtual void StopDiscovery()
        {
            Logger.T();
            RENNONORLocator.Instance.Resolve<IProductManager>().StopDiscovery();
        }

        /// <summary>
        /// Used while updating a paired product: discovery is started so that the endpoint of this
        /// product that is not connected yet is found.
        /// </summary>
        public virtual void StartDiscoveryForOtherEndpoint()
        {
            Logger.I(string.Format("[Product] StartDiscoveryForOtherEndpoint(): {0}", GetType().Name));
            StartDiscovery();
        }

        /// <summary>
        /// Returns the connected endpoint's result. When nothing is connected it returns a
        /// NOT_CONNECTED error whose source is the runtime class name.
        /// </summary>
        public Error SendMessage(OutgoingIOMessage msg)
        {
            Logger.D(" SendMessage(): " + msg.GetType().Name);

            if (IsConnected)
            {
                return ConnectedEndpoint.SendMessage(msg);
            }

            return new Error(this.GetType().Name, Error.CODE.NOT_CONNECTED, "No endpoint of the product is connected.");
        }

        protected virtual void Load(LoadProductWorkflowInput input) { throw new MissingMethodException("Template method.  Override in subclass."); }

        /// <summary>
        /// The base unload disconnects the application endpoint (UnloadProductWorkflow).
        /// </summary>
        protected virtual void Unload(UnloadProductWorkflowInput input)
        {
            WorkflowManager.Run(new UnloadProductWorkflow(input));
        }

        protected virtual void PollSettings(PollSettingsWorkflowInput input) { throw new MissingMethodException("Template method.  Override in subclass."); }

        protected virtual void RestoreDefaults(RestoreDefaultsWorkflowInput input) { throw new MissingMethodException("Template method.  Override in subclass."); }

        protected virtual void UpdateFirmware(UpdateFWWorkflowInput input) { throw new MissingMethodException("Template method.  Override in subclass."); }

        /// <summary>
        /// Elapsed is raised on a thread-pool thread because no SynchronizingObject is set. Each
        /// tick applies one queued setting, and _ApplySetting restarts the timer, so the queue
        /// drains at one setting per period. When the queue is empty the timer is set to null, and
        /// the next ApplySetting is applied at once.
        /// </summary>
        protected void OnQueuedSettingsTimerFired(object source, ElapsedEventArgs e)
        {
            Logger.T("");

            ProductSetting setting;
            lock (LOCK_QueuedSettings)
            {
                if (QueuedSettings.Count == 0)
                {
                    Logger.T("QueuedSettings.Count == 0. Nullifying timer.");
                    QueuedSettingsTimer = null;
                    return;
                }

                Logger.T("QueuedSettings.Count > 0");

                // Get the first control update in the list of control
                // updates.  Note: In the case of multiple controls being
                // updated (like RGB which is three controls) the list
                // will always need to have the controls in the same order
                // such that when CTRLRGB is requested, RedCtrl is first.
                // This is in the case that PollControls is disabled.
                setting = QueuedSettings[0];
                // Removed before it is applied, so QueuedSettingsContainsType no longer counts it
                // when its completion is handled.
                QueuedSettings.RemoveAt(0);
            }

            _ApplySetting(setting);
        }

        protected void RestartQueuedSettingsTimer()
        {
            Logger.I("RestartQueuedSettingsTimer()");

            // A new one-shot timer is created on every restart. With AutoReset false it fires once
            // after the interval.
            QueuedSettingsTimer = new Timer();
            // The interval is in milliseconds, 1000 unless a subclass overrides it.
            QueuedSettingsTimer.Interval = MinSettingApplicationPeriod;
            QueuedSettingsTimer.Elapsed += OnQueuedSettingsTimerFired;
            QueuedSettingsTimer.AutoReset = false;
            QueuedSettingsTimer.Enabled = true;
            QueuedSettingsTimer.Start();
        }

        protected virtual void _ApplySetting(ProductSetting setting)
        {
            Logger.D(string.Format("_ApplySetting(): {0}", setting));

            // The timer is restarted after every apply, including the first direct one, which
            // opens the throttle window.
            ApplySetting(new ApplySettingWorkflowInput(this, setting));

            RestartQueuedSettingsTimer();
        }

        protected virtual void ApplySetting(ApplySettingWorkflowInput input) { throw new MissingMethodException("Template method.  Override in subclass."); }

        /// <summary>
        /// Each loaded value is recorded as last known good without being broadcast. An empty set
        /// records nothing.
        /// </summary>
        protected virtual void UnpackProductLoadSettings(HashSet<ProductSetting> settings)
        {
            //  Unpack current product settings from load and apply defaults,
            //  where aprpopriate.
            foreach (ProductSetting setting in settings)
            {
               OnSettingUpdated(setting);
            }
        }

        /// <summary>
        /// Compares exact runtime types, so a derived setting type does not match its base type.
        /// </summary>
        protected bool QueuedSettingsContainsType(Type type)
        {
            lock (LOCK_QueuedSettings)
            {
                foreach (ProductSetting setting in QueuedSettings)
                {
                    if (setting.GetType() == type)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// A type stays pending while a newer setting of the same type is still queued. This stops
        /// the completion of an older value from clearing it.
        /// </summary>
        protected void CheckRemovePendingSetting(ProductSetting setting)
        {
            Type settingType = setting.GetType();

            // Only remove the setting type if it manually applied AND
            // there aren't any similarly typed settings in the queue
            // still.
            if (setting.Origin == ORIGIN.APPLY && !QueuedSettingsContainsType(settingType))
            {
                PendingSettings.Remove(settingType);
            }
        }   

        /// <summary>
        /// Called when a new setting value is set by the product.
        /// Subclasses override this to drive events back to the UI (or clients)
        /// about the change.
        /// </summary>
        /// <param name="setting">Setting.</param>
        /// <param name="broadcast">(Optional) True to directly notify the UI about the updated setting.</param>
        protected virtual void OnSettingUpdated(ProductSetting setting, bool broadcast = false)
        {
            // One value is kept per runtime type, and a later update of the same type overwrites
            // the earlier one.
            if (setting.Origin == ORIGIN.APPLY)
            {
                if (setting is IAnalyticSetting)
                {
                    AnalyticsLogging.ApplySettingOnProductEvent(setting as IAnalyticSetting);
                }
            }
            else if (setting.Origin == ORIGIN.LOAD)
            {
                if (setting is IAnalyticSetting)
                {
                    AnalyticsLogging.LoadSettingOnProductEvent(setting as IAnalyticSetting);
                }
            }

            // Set the last known "good" values to the incoming setting values
            // for restoration when application fails (for whatever reason).
            LastKnownGoodSettings[setting.GetType()] = setting;
        }

        /// <summary>
        /// Called with the setting read back after an apply workflow has verified it: the type is
        /// no longer pending (see CheckRemovePendingSetting) and the value becomes the last known
        /// good one. While a newer setting of the type is still to be applied (queued here, or its
        /// apply waiting in the workflow queue), the product keeps that newer value.
        /// </summary>
        protected virtual void OnSettingApplicationSucceeded(ProductSetting setting)
        {
            Logger.D(String.Format("Setting application succeeded: {0}", setting));

            CheckRemovePendingSetting(setting);

            if (KeepsNewerSetting(setting))
            {
                return;
            }

            OnSettingUpdated(setting);
        }

        /// <summary>
        /// True while a newer setting of the read-back's type is still to be applied (queued here,
        /// or its apply waiting in the workflow queue): the read-back is then kept only as the last
        /// known good value, and the product keeps the newer one.
        /// </summary>
        protected bool KeepsNewerSetting(ProductSetting setting)
        {
            Type settingType = setting.GetType();
            if (QueuedSettingsContainsType(settingType) || WorkflowManager.WorkflowQueue.Any(w => w.Input is ApplySettingWorkflowInput input && input.Product == this && input.Setting?.GetType() == settingType))
            {
                LastKnownGoodSettings[settingType] = setting;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Each setting the device reported is broadcast as restored.
        /// </summary>
        protected virtual void OnRestoreDefaultsCompleted(HashSet<ProductSetting> settings)
        {
            Logger.I(string.Format("[Product] OnRestoreDefaultsCompleted(): {0}", GetType().Name));

            foreach (ProductSetting setting in settings)
            {
                OnSettingUpdated(setting, true);
            }
        }

        protected virtual void OnFirmwareUpdateCompleted(Version version)
        {
            Logger.I(string.Format("[Product] OnFirmwareUpdateCompleted(): {0}, version: {1}", GetType().Name, version));

            IsUpdating = false;

            UpdateComplete?.Invoke(this, version);
        }

        protected virtual void OnFirmwareUpdateFailed(Error error)
        {
            Logger.E(string.Format("[Product] OnFirmwareUpdateFailed(): {0}, error: {1}", GetType().Name, error));

            IsUpdating = false;

            UpdateFailed?.Invoke(this, error);
        }

        /// <summary>
        /// Returns null if no setting of this type has been reported yet.
        /// </summary>
        protected virtual ProductSetting LastKnownGoodSetting(Type settingType)
        {
            if (LastKnownGoodSettings.ContainsKey(settingType))
            {
                ProductSetting LastKnownGoodSetting = LastKnownGoodSettings[settingType];
                Logger.W(String.Format("Returning last know \"good\" setting: {0}", LastKnownGoodSetting));
                return LastKnownGoodSetting;
            }

            return null;
        }

        /// <summary>
        /// Public and called from the constructor. Each further call adds every handler again, so
        /// each event is then handled once more per call; UnregisterWorkflowEventHandlers removes
        /// them.
        /// </summary>
        public virtual void RegisterWorkflowEventHandlers()
        {
            Logger.T("[Product] RegisterWorkflowEventHandlers()");
            
            WorkflowManager.Started += HandleWorkflowStartedEvent;
            WorkflowManager.Progress += HandleWorkflowProgressEvent;
            WorkflowManager.Finished += HandleWorkflowFinishedEvent;
            WorkflowManager.Canceled += HandleWorkflowCanceledEvent;
            WorkflowManager.Failed += HandleWorkflowFailedEvent;
        }

        public virtual void UnregisterWorkflowEventHandlers()
        {
            Logger.T("[Product] UnregisterWorkflowEventHandlers()");

            WorkflowManager.Started -= HandleWorkflowStartedEvent;
            WorkflowManager.Progress -= HandleWorkflowProgressEvent;
            WorkflowManager.Finished -= HandleWorkflowFinishedEvent;
            WorkflowManager.Canceled -= HandleWorkflowCanceledEvent;
            WorkflowManager.Failed -= HandleWorkflowFailedEvent;
        }

        /// <summary>
        /// Every endpoint gets this product's connection and error handlers, assigned with = so
        /// any handler set before is replaced. Subclasses call this in their constructor once the
        /// endpoints are set.
        /// </summary>
        public virtual void RegisterEndpointActionHandlers()
        {
            foreach (ProductEndpoint endpoint in Endpoints)
            {
                endpoint.ConnectionStateChanged -= OnEndpointConnectionStateChanged;
                endpoint.ErrorOccurred -= OnEndpointError;
                endpoint.ConnectionStateChanged = OnEndpointConnectionStateChanged;
                endpoint.ErrorOccurred = OnEndpointError;
            }
        }

        /// <summary>
        /// Registers with the endpoints the event messages the product decodes. The base product
        /// decodes none.
        /// </summary>
        protected virtual void RegisterEndpointEventMessageClasses()
        {
        }

        protected virtual void RegisterEventMessageActionHandlers()
        {
            foreach (ProductEndpoint endpoint in Endpoints)
            {
                endpoint.EventMessageReceived += OnEventMessageReceived;
            }
        }

        protected virtual void UnregisterEventMessageActionHandlers()
        {
            foreach (ProductEndpoint endpoint in Endpoints)
            {
                endpoint.EventMessageReceived -= OnEventMessageReceived;
            }
        }

        /// <summary>
        /// Subclasses decode the event messages they registered; the base only logs them.
        /// </summary>
        protected virtual void OnEventMessageReceived(ProductEndpoint endpoint, EventIOMessage eventMsg)
        {
            Logger.W(string.Format("Unhandled event message: {0}, endpoint: {1}", eventMsg, endpoint));
        }

        protected virtual void OnEventOccurred(ProductEvent anEvent)
        {
            Logger.I(string.Format("anEvent: {0}", anEvent));
        }

        /// <summary>
        /// Firmware fields and settings are stored before Loaded is raised, so its handlers see
        /// the product fully loaded.
        /// </summary>
        protected virtual void OnLoaded(HashSet<ProductSetting> settings, Version runningFWVersion, Version latestFWVersion, FW_RELEASE_PRIORITY fwReleasePriority, ReleaseNotes fwReleaseNotes, bool forUpdateRetry)
        {
            FirmwareVersion = runningFWVersion;
            LatestFirmwareVersion = latestFWVersion;
            LatestFirmwarePriority = fwReleasePriority;
            LatestFirmwareReleaseNotes = fwReleaseNotes;

            UnpackProductLoadSettings(settings);

            RegisterEndpointEventMessageClasses();
            UnregisterEventMessageActionHandlers();
            RegisterEventMessageActionHandlers();
            IsLoaded = true;

            // Start the update timer
            if (!this.IsMockLoaded && !Configuration.DisablePolling && PollSettingTypes != null) {
                StartPollSettingsTimer();
            }

            Loaded?.Invoke(this, runningFWVersion, latestFWVersion, fwReleasePriority, fwReleaseNotes, forUpdateRetry);
        }

        protected virtual void OnLoadFailed(Error error, bool forUpdateRetry)
        {
            Logger.E(string.Format("[Product] OnLoadFailed(): {0}, error: {1}, forUpdateRetry: {2}", GetType().Name, error, forUpdateRetry));

            IsLoaded = false;

            LoadFailed?.Invoke(this, error, forUpdateRetry);
        }

        /// <summary>
        /// The unload workflow has finished: the product is no longer loaded and, if the unload
        /// asked for it, Unloaded is raised.
        /// </summary>
        protected virtual void OnUnloaded(bool duringUpdate)
        {
            Logger.I(string.Format("[Product] OnUnloaded(): {0}, duringUpdate: {1}", GetType().Name, duringUpdate));

            IsLoaded = false;
            IsMockLoaded = false;
            UnregisterEventMessageActionHandlers();

            if (UnloadDiscoveryCallback)
            {
                Unloaded?.Invoke(this, duringUpdate);
            }
        }

        protected virtual void OnWorkflowStarted(Workflow workflow, WorkflowInput input)
        {
            Logger.I(GetType().Name + " OnWorkflowStarted(): " + workflow.GetType().Name + ", input: " + input.ToString());
        }

        protected virtual void OnWorkflowProgress(Workflow workflow, WorkflowTask curretTask, float progress)
        {
            Logger.T(String.Format("{0}, curretTask: {1}, progress: {2}", workflow.GetType().Name, curretTask.GetType().Name, progress));

            // Update progress is forwarded to the UpdateProgress handler; load progress is logged
            // with the load step of the current task.
            if (workflow.Input is UpdateFWWorkflowInput)
            {
                UpdateProgress?.Invoke(this, progress);
            }
            else if (workflow.Input is LoadProductWorkflowInput)
            {
                Logger.D(String.Format("Load step: {0}", LoadStepForCurrentLoadTask(curretTask)));
            }
        }

        protected virtual void OnWorkflowFinished(Workflow workflow, WorkflowOutput output)
        {
            Logger.I(string.Format("[Product] OnWorkflowFinished(): {0}, output: {1}", workflow.GetType().Name, output));

            if (output is LoadProductWorkflowOutput)
            {
                LoadProductWorkflowOutput loadOutput = output as LoadProductWorkflowOutput;
                // Checks the reference as well as the CodeName check already made in
                // HandleWorkflowFinishedEvent.
                if (loadOutput.Product == this)
                {
                    LoadProductWorkflowInput loadInput = workflow.Input as LoadProductWorkflowInput;
                    OnLoaded(loadOutput.Settings, loadOutput.RunningFWVersion, loadOutput.LatestFWVersion, loadOutput.FWReleasePriority, loadOutput.FWReleaseNotes, loadInput.ForUpdateRetry);
                }

            }
            else if (output is ApplySettingWorkflowOutput)
            {
                ApplySettingWorkflowOutput applyOutput = (ApplySettingWorkflowOutput)output;

                //This might notify multiple products that there was an event.  Only work upon it if it was for me.
                if (applyOutput.Product == this)
                {
                    // A setting applied without verification has no readback; the applied value
                    // then stands for it.
                    ProductSetting setting = applyOutput.ReadbackSetting ?? applyOutput.AppliedSetting;
                    OnSettingApplicationSucceeded(setting);
                }
            }
            else if (output is PollSettingsWorkflowOutput)
            {
                PollSettingsWorkflowOutput psWO = output as PollSettingsWorkflowOutput;
                // Results from a poll workflow belonging to another product are dropped.
                if (psWO.Product == this)
                {
                    this.OnSettingsPolled(psWO.Settings);
                }
            }
            else if (output is UnloadProductWorkflowOutput)
            {
                UnloadProductWorkflowOutput unloadOutput = output as UnloadProductWorkflowOutput;
                if (unloadOutput.Product == this)
                {
                    OnUnloaded(((UnloadProductWorkflowInput)workflow.Input).DuringUpdate);
                }
            }
            else if (output is RestoreDefaultsWorkflowOutput)
            {
                RestoreDefaultsWorkflowOutput defaultsOutput = output as RestoreDefaultsWorkflowOutput;
                if (defaultsOutput.Product == this)
                {
                    OnRestoreDefaultsCompleted(defaultsOutput.Settings);
                }
            }
            else if (output is UpdateFWWorkflowOutput)
            {
                UpdateFWWorkflowOutput updateOutput = output as UpdateFWWorkflowOutput;
                if (updateOutput.Product == this)
                {
                    OnFirmwareUpdateCompleted(LatestFirmwareVersion);
                }
            }
        }

        /// <summary>
        /// Failed events arrive filtered by the workflow input's product, and each branch checks
        /// the input's Product again before acting.
        /// </summary>
        protected virtual void OnWorkflowFailed(Workflow workflow, WorkflowTask failedTask, Error error)
        {
            if (workflow != null)
            {
                Logger.E(String.Format("OnWorkflowFailed(): {0}, failedTask: {1}, error: {2}", workflow.GetType().Name, failedTask?.GetType().Name, error));

                if (workflow.Input is LoadProductWorkflowInput loadInput)
                {
                    // Notify the UI if load failed.
                    if (loadInput.Product == this)
                    {
                        OnLoadFailed(error, loadInput.ForUpdateRetry);
                    }
                }
                else if (workflow.Input is ApplySettingWorkflowInput)
                {
                    ApplySettingWorkflowInput applyInput = (ApplySettingWorkflowInput)workflow.Input;

                    //This might notify multiple products that there was an event.  Only work upon it if it was for me.
                    if (applyInput.Product == this)
                    {
                        if (applyInput.Setting != null)
                        {
                            ProductSetting setting = applyInput.Setting;
                            Logger.E(String.Format("*** Setting application failed: {0} ***", setting));

                            // Notify the UI about the failed setting -- want to snap it back to the last known "good" setting.
                            OnSettingUpdated(LastKnownGoodSetting(setting.GetType()) ?? setting, true);

                            CheckRemovePendingSetting(setting);

                        } else
                        {
                            Logger.E("Product.OnWorkflowFailed() ApplySettingWorkflowInput.Setting is null!");
                        }
                    }
                }
                else if (workflow.Input is UpdateFWWorkflowInput updateInput)
                {
                    if (updateInput.Product == this)
                    {
                        OnFirmwareUpdateFailed(error);
                    }
                }

                // The manager raises PollingFailed for this error as well; the product's clients
                // get it as UnrecoverFailed.
                if (failedTask != null && error.Code == Error.CODE.INCONSISTENT_STATE)
                {
                    UnrecoverFailed?.Invoke(this, error);
                }
            } else
            {
                Logger.E("Product.OnWorkflowFailed() 'workflow' is null!");
            }
        }

        protected virtual void OnWorkflowCanceled(Workflow workflow)
        {
            Logger.I("OnWorkflowCanceled(): " + workflow.GetType().Name);
        }

        /// <summary>
        /// Determines what LoadProduct task a subtask of the LoadProductWorkflow
        /// belongs to.  This information is used to update load UI.
        /// </summary>
        /// <returns>The enum designating the task a subtask belongs to.</returns>
        /// <param name="task">The subtask.</param>
        protected virtual PRODUCT_LOAD_STEP LoadStepForCurrentLoadTask(WorkflowTask task)
        {
            // Matches on the task's runtime type. Any other task is part of loading.
            switch (task)
            {
                case ConnectEndpointTask _:
                    return PRODUCT_LOAD_STEP.CONNECTING;

                default:
                    return PRODUCT_LOAD_STEP.LOADING;
            }
        }

        // -------------------------------------------------------------------------------- //
        // Setting prolling                                                                 //
        // -------------------------------------------------------------------------------- //

        // Start the polling settings timer
        protected virtual void StartPollSettingsTimer() {
            // Stopping first disposes any earlier timer, so repeated loads never leave two timers
            // polling at once.
            this.StopPollSettingsTimer();
            Logger.T("StartPollSettingsTimer()");
            // This local variable shadows the PollSettingsTimer property; the property is only
            // assigned once the timer is fully configured and running.
            System.Timers.Timer PollSettingsTimer = new System.Timers.Timer(PollSettingsInterval);
            PollSettingsTimer.Elapsed += OnPollSettingsTimer;
            PollSettingsTimer.AutoReset = true;
            PollSettingsTimer.Enabled = true;
            this.PollSettingsTimer = PollSettingsTimer;
        }

        // Stop the polling settings timer
        protected virtual void StopPollSettingsTimer() {
            Logger.T("StopPollSettingsTimer()");
            if (this.PollSettingsTimer != null) {
                this.PollSettingsTimer.Stop();
                this.PollSettingsTimer.Dispose();
            }
            this.PollSettingsTimer = null;
        }

        // Handle the update timer firing
        protected virtual void OnPollSettingsTimer(Object source, ElapsedEventArgs args)
        {
            Logger.T("OnPollSettingsTimer()");
            // The Elapsed event fires on a thread-pool thread, so each tick only hands a poll
            // workflow to the WorkflowManager and does no work here.
            this.PollSettings(
                    new PollSettingsWorkflowInput(this, PollSettingTypes)
            );
        }

        // Called when the settings have been polled
        protected virtual void OnSettingsPolled(HashSet<ProductSetting> settings)
        {
            // Only pass settings that changed from the last known good settings and are not pending...
            try
            {
                foreach (ProductSetting setting in settings)
                {
                    Type settingType = setting.GetType();
                    // Setting types with no last-known-good entry are skipped entirely, so a new
                    // type first seen while polling is never reported.
                    if (this.LastKnownGoodSettings.ContainsKey(settingType))
                    {
                        ProductSetting lastKnownGoodSetting = this.LastKnownGoodSettings[settingType];
                        // Settings whose type still has an apply pending are skipped, so a poll
                        // returning the old device value cannot override a change the user just
                        // made.
                        if (!setting.Equals(lastKnownGoodSetting) && !this.PendingSettings.Contains(setting.GetType()))
                        {
                            this.OnSettingUpdated(setting, true);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.E(String.Format("Exception: {0}", e));
            }
        }

        /// <summary>
        /// Matches by CodeName, not by reference. A null output, or an output of any other type,
        /// counts as belonging to this product.
        /// </summary>
        private bool IsWorkflowOutputForThisProduct(WorkflowOutput output){

            LoadProductWorkflowOutput loadOutput = output as LoadProductWorkflowOutput;

            if (loadOutput != null)
            {
                if (loadOutput.Product.CodeName != this.CodeName)
                {
                    return false;
                }
            }

            else
            {
                ApplySettingWorkflowOutput applyOutput = output as ApplySettingWorkflowOutput;

                if (applyOutput != null && applyOutput.Product.CodeName != this.CodeName)
                {
                    return false;
                }

                else
                {
                    PollSettingsWorkflowOutput pollOutput = output as PollSettingsWorkflowOutput;

                    if (pollOutput != null && pollOutput.Product.CodeName != this.CodeName)
                    {
                        return false;
                    }

                    UnloadProductWorkflowOutput unloadOutput = output as UnloadProductWorkflowOutput;

                    if (unloadOutput != null && unloadOutput.Product.CodeName != this.CodeName)
                    {
                        return false;
                    }

                    RestoreDefaultsWorkflowOutput defaultsOutput = output as RestoreDefaultsWorkflowOutput;

                    if (defaultsOutput != null && defaultsOutput.Product.CodeName != this.CodeName)
                    {
                        return false;
                    }

                    UpdateFWWorkflowOutput updateOutput = output as UpdateFWWorkflowOutput;

                    if (updateOutput != null && updateOutput.Product.CodeName != this.CodeName)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Same rules as for outputs: matches by CodeName, and null or unknown inputs count as this
        /// product's.
        /// </summary>
        private bool IsWorkflowInputForThisProduct(WorkflowInput input)
        {
            LoadProductWorkflowInput loadInput = input as LoadProductWorkflowInput;

            if (loadInput != null)
            {
                if (loadInput.Product.CodeName != this.CodeName)
                {
                    return false;
                }
            }
            else
            {
                ApplySettingWorkflowInput applyInput = input as ApplySettingWorkflowInput;

                if (applyInput != null && applyInput.Product.CodeName != this.CodeName)
                {
                    return false;
                }

                else
                {
                    PollSettingsWorkflowInput pollInput = input as PollSettingsWorkflowInput;

                    if (pollInput != null && pollInput.Product.CodeName != this.CodeName)
                    {
                        return false;
                    }

                    UnloadProductWorkflowInput unloadInput = input as UnloadProductWorkflowInput;

                    if (unloadInput != null && unloadInput.Product.CodeName != this.CodeName)
                    {
                        return false;
                    }

                    RestoreDefaultsWorkflowInput defaultsInput = input as RestoreDefaultsWorkflowInput;

                    if (defaultsInput != null && defaultsInput.Product.CodeName != this.CodeName)
                    {
                        return false;
                    }

                    UpdateFWWorkflowInput updateInput = input as UpdateFWWorkflowInput;

                    if (updateInput != null && updateInput.Product.CodeName != this.CodeName)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        public void HandleWorkflowStartedEvent(System.Object sender, WorkflowStartedEventArgs args)
        {
            Workflow workflow = args.Workflow;
            WorkflowInput input = args.Input;

            if (IsWorkflowInputForThisProduct(input))
            {
                OnWorkflowStarted(workflow, input);
            }
        }

        /// <summary>
        /// Progress, cancel and failure events carry no output, so they are filtered by the
        /// workflow's input.
        /// </summary>
        public void HandleWorkflowProgressEvent(System.Object sender, WorkflowProgressEventArgs args)
        {
            Workflow workflow = args.Workflow;
            WorkflowTask task = args.CurrentTask;
            float progress = args.Progress;

            if (IsWorkflowInputForThisProduct(workflow.Input))
            {
                OnWorkflowProgress(workflow, task, progress);
            }
        }

        public void HandleWorkflowFinishedEvent(System.Object sender, WorkflowFinishedEventArgs args)
        {
            Workflow workflow = args.Workflow;
            WorkflowOutput output = args.Output;

            if (IsWorkflowOutputForThisProduct(output))
            {
                OnWorkflowFinished(workflow, output);
            }
        }

        public void HandleWorkflowCanceledEvent(System.Object sender, WorkflowCanceledEventArgs args)
        {
            Workflow workflow = args.Workflow;

            if (IsWorkflowInputForThisProduct(workflow.Input))
            {
                OnWorkflowCanceled(workflow);
            }
        }

        public void HandleWorkflowFailedEvent(System.Object sender, WorkflowFailedEventArgs args)
        {
            Workflow workflow = args.Workflow;
            WorkflowTask failedTask = args.FailedTask;
            Error error = args.Error;

            if (IsWorkflowInputForThisProduct(workflow?.Input))
            {
                OnWorkflowFailed(workflow, failedTask, error);
            }
        }

        /// <summary>
        /// Trace line tagged with the calling member of the subclass.
        /// </summary>
        protected void TRC([CallerFilePath] string filePathStr = null,
            [CallerMemberName] string memberName = null,
            [CallerLineNumber] int lineNumber = 0)
        {
            Logger.T(string.Format("[{0}]", GetType().Name), filePathStr, memberName, lineNumber);
        }

        /// <summary>
        /// Debug line tagged with the calling member of the subclass.
        /// </summary>
        protected void DBG(string message,
            [CallerFilePath] string filePathStr = null,
            [CallerMemberName] string memberName = null,
            [CallerLineNumber] int lineNumber = 0)
        {
            Logger.D(string.Format("[{0}] {1}", GetType().Name, message), filePathStr, memberName, lineNumber);
        }

        public override String ToString()
        {
            return String.Format("[{0}]: {1}", this.GetType().Name, this.CodeName);
        }
    }
}
