using System;
using RENNONOR.Platform;
using System.Collections.Generic;
using RENNONOR.HSAnalytics;
using Xamarin.Forms;
using RENNONOR.Locator;
using Autofac;

using RENNONOR.Products.Settings;
using RENNONOR.Products.Listeners;
using RENNONOR.Products.Workflows;
using RENNONOR.Products.Endpoints;
using RENNONOR.Products.Endpoints.EventArgs;
using RENNONOR.Products.Workflows.Tasks;
using RENNONOR.Products.Workflows.EventArgs;
using RENNONOR.Products.Workflows.InputOutputs;
using RENNONOR.Products.DIAGMessages;
using System.Timers;
using System.Linq;
using static RENNONOR.Products.Settings.ProductSetting;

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
        public FWVersion FirmwareVersion { get; private set; }
        public FWVersion LatestFirmwareVersion { get; set; }
        public FW_RELEASE_PRIORITY LatestFirmwarePriority { get; set; }
        public FWReleaseNotes LatestFirmwareReleaseNotes { get; set; }

        /// <summary>
        /// Template members: each base getter throws, so reading one that a subclass has not
        /// overridden fails at runtime.
        /// </summary>
        public virtual USB_PID ProductIdentifier { get { throw (new MissingMethodException("Template method. Override in subclass.")); } }
        public virtual List<ProductEndpoint> Endpoints { get { throw (new MissingMethodException("Template method. Override in subclass.")); } }
        public virtual string CodeName { get { throw (new MissingMethodException("Template method. Override in subclass.")); } }
        public virtual string MarketingName { get { throw (new MissingMethodException("Template method. Override in subclass.")); } }
        public virtual string ConsoleName { get { throw (new MissingMethodException("Template method. Override in subclass.")); } }
        /// <summary>
        /// Used to enforce a minimum period between settings being applied.
        /// If a new setting comes in before this period elapses, discard the 
        /// old setting and then, upon this period elapsing, pass the new one.
        /// </summary>
        public virtual double MinSettingApplicationPeriod { get { return 1000; } }

        /// <summary>
        /// Read only by Load with fake set to true. These settings are reported as if they had been
        /// read from the device.
        /// </summary>
        protected virtual HashSet<ProductSetting> FakeSettings { get { throw (new MissingMethodException("Template method. Override in subclass.")); } }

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

        public IWorkflowManager WorkflowManager { get; private set; }

        private IAnalyticsLogging AnalyticsLogging { get; set; }
        private IProductLoadListener LoadListener { get; set; }
        public bool IsFakeLoaded { get; set; }
        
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
        /// The types of settings that are being applied to the product.
        /// </summary>
        protected HashSet<Type> PendingSettings { get; set; }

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
            AnalyticsLogging = RENNONORLocator.Instance.Resolve<IAnalyticsLogging>();
            LastKnownGoodSettings = new Dictionary<Type, ProductSetting>();
            QueuedSettings = new List<ProductSetting>();
            QueuedSettingsTimer = null;
            PendingSettings = new HashSet<Type>();
            IsFakeLoaded = false;
            RegisterWorkflowEventHandlers();
        }

        /// <summary>
        /// loadListener must not be null, because its type is read at once. It is kept so that
        /// completion, progress and failure can be reported later.
        /// </summary>
        public virtual void Load(IProductLoadListener loadListener, bool fake = false)
        {
            Logger.I("[Product] Load(): " + loadListener.GetType().Name);

            LoadListener = loadListener;

            //Don't actually set data, just send as if we did to avoid
            //having to handle HW version data and settings.
            if (fake)
            {
                IsFakeLoaded = true;

                // Not a real FW version.
                FWVersion runningFWVersion = new FWVersion { MajorVersion = 100, MinorVersion = 0, ReleaseVersion = 0 };

                FWVersion latestFWVersion = new FWVersion { MajorVersion = 0, MinorVersion = 0, ReleaseVersion = 0 };

                FWReleaseNotes fwReleaseNotes = new FWReleaseNotes
                {
                    ProductId = (ushort)ProductIdentifier,
                    ReleaseTextNote = "<Fake release notes>"
                };

                // This runs synchronously, so the listener's OnProductLoadCompleted fires before
                // Load returns.
                OnLoaded(FakeSettings, runningFWVersion, latestFWVersion, FW_RELEASE_PRIORITY.LOW, fwReleaseNotes);

            } else
            {
                // Reset so that ApplySetting goes to the device again after a real load that
                // follows a fake one.
                IsFakeLoaded = false;

                // Make sure there's no action pending in the workflow manager.
                RENNONORLocator.Instance.Resolve<IWorkflowManager>().ClearQueue();

                // The queue is cleared first so that the load workflow does not wait behind stale
                // actions.
                Load(new LoadProductWorkflowInput(this));
            }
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
            if (IsFakeLoaded)
            {
                Logger.D("Product is FakeLoaded -- skipping setting application.");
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

            //Simplest case where there are no pending timeouts or existing settings in the queue.
            if (QueuedSettingsTimer == null)
            {
                // _ApplySetting starts the timer, so the next call within the period is queued
                // instead of applied.
                _ApplySetting(setting);
                return;
            }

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
        }

        /// <summary>
        /// IsConnecting is cleared for every state and set again only for CONNECTING. Clients get
        /// EndpointConnectionStateChanged before the ProductManager is told.
        /// </summary>
        public virtual void OnEndpointConnectionStateChanged(ProductEndpoint endpoint, CONNECTION_STATE connectionState)
        {
            Logger.T("");
            IsConnecting = false;

            /// Notify the client.  Does not bubble up to RENNONORSession event listeners!
            if (EndpointConnectionStateChanged != null)
            {
                EndpointConnectionStateChangedEventArgs eventArgs = new EndpointConnectionStateChangedEventArgs(this, endpoint, connectionState);
                EndpointConnectionStateChanged(this, eventArgs);
            }

            if (connectionState == CONNECTION_STATE.CONNECTING)
            {
                IsConnecting = true;
            }

            /// Notify the ProductManager so that things like RENNONORSession event listeners are triggers from RENNONOR code.
            ProductConnectionStateChanged(this, connectionState);
        }

        public virtual void OnEndpointError(Error error)
        {
            Logger.T(String.Format("[{0}] OnEndpointError()", CodeName));

            // Nothing is raised if no handler has been assigned.
            EndpointError?.Invoke(error);
        }

        /// <summary>
        /// Returns the connected endpoint's result. When nothing is connected it returns a
        /// NOT_CONNECTED error whose source is the runtime class name.
        /// </summary>
        public Error SendMessage(OutgoingDIAGMessage msg)
        {
            Logger.D(" SendMessage(): " + msg.GetType().Name);

            if (IsConnected)
            {
                return ConnectedEndpoint.SendMessage(msg);
            }

            return new Error(this.GetType().Name, Error.CODE.NOT_CONNECTED);
        }

        protected virtual void Load(LoadProductWorkflowInput input) { throw new MissingMethodException("Template method.  Override in subclass."); }

        /// <summary>
        /// Elapsed is raised on a thread-pool thread because no SynchronizingObject is set. Each
        /// tick applies one queued setting, and _ApplySetting restarts the timer, so the queue
        /// drains at one setting per period. When the queue is empty the timer is set to null, and
        /// the next ApplySetting is applied at once.
        /// </summary>
        protected void OnQueuedSettingsTimerFired(object source, ElapsedEventArgs e)
        {
            Logger.T("");

            if (QueuedSettings.Count > 0)
            {
                Logger.T("QueuedSettings.Count > 0");

                // Get the first control update in the list of control
                // updates.  Note: In the case of multiple controls being
                // updated (like RGB which is three controls) the list
                // will always need to have the controls in the same order
                // such that when CTRLRGB is requested, RedCtrl is first.
                // This is in the case that PollControls is disabled.
                ProductSetting setting = QueuedSettings[0];
                // Removed before it is applied, so QueuedSettingsContainsType no longer counts it
                // when its completion is handled.
                QueuedSettings.RemoveAt(0);
                _ApplySetting(setting);

                return;
            }

            Logger.T("QueuedSettings.Count == 0. Nullifying timer.");
            QueuedSettingsTimer = null;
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
            foreach (ProductSetting setting in QueuedSettings)
            {
                if (setting.GetType() == type)
                {
                    return true;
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
        /// each event is then handled once more per call.
        /// </summary>
        public virtual void RegisterWorkflowEventHandlers()
        {
            Logger.T("[Product] RegisterWorkflowEventHandlers()");
            
            WorkflowManager.StartedEventHandler += HandleWorkflowStartedEvent;
            WorkflowManager.ProgressEventHandler += HandleWorkflowProgressEvent;
            WorkflowManager.FinishedEventHandler += HandleWorkflowFinishedEvent;
            WorkflowManager.CanceledEventHandler += HandleWorkflowCanceledEvent;
            WorkflowManager.FailedEventHandler += HandleWorkflowFailedEvent;
        }

        /// <summary>
        /// Firmware fields and settings are stored before the listener is told, so the listener
        /// sees the product fully loaded.
        /// </summary>
        protected virtual void OnLoaded(HashSet<ProductSetting> settings, FWVersion runningFWVersion, FWVersion latestFWVersion, FW_RELEASE_PRIORITY fwReleasePriority, FWReleaseNotes fwReleaseNotes)
        {
            FirmwareVersion = runningFWVersion;
            LatestFirmwareVersion = latestFWVersion;
            LatestFirmwarePriority = fwReleasePriority;
            LatestFirmwareReleaseNotes = fwReleaseNotes;

            UnpackProductLoadSettings(settings);

            if (LoadListener != null)
            {
                LoadListener.OnProductLoadCompleted(this, runningFWVersion, latestFWVersion, fwReleasePriority, fwReleaseNotes);
            }
            else
            {
                Logger.E("Logic error! Product LoadListener is null!");
            }
        }

        protected virtual void OnWorkflowStarted(Workflow workflow, WorkflowInput input)
        {
            Logger.I(GetType().Name + " OnWorkflowStarted(): " + workflow.GetType().Name + ", input: " + input.ToString());
        }

        protected virtual void OnWorkflowProgress(Workflow workflow, WorkflowTask curretTask, float progress)
        {
            Logger.T(String.Format("{0}, curretTask: {1}, progress: {2}", workflow.GetType().Name, curretTask.GetType().Name, progress));

            // Only load progress is forwarded, mapped to the UI step of the current task.
            if (workflow is LoadProductWorkflow && LoadListener != null)
            {
                LoadListener.OnProductLoadProgress(this, progress, LoadStepForCurrentLoadTask(curretTask));
            }
        }

        protected virtual void OnWorkflowFinished(Workflow workflow, WorkflowOutput output)
        {
            Logger.I(string.Format("[Product] OnWorkflowFinished(): {0}, output: {1}", workflow.GetType().Name, output));

            if (workflow is LoadProductWorkflow)
            {
                LoadProductWorkflowOutput loadOutput = output as LoadProductWorkflowOutput;
                // Checks the reference as well as the CodeName check already made in
                // HandleWorkflowFinishedEvent.
                if (loadOutput.Product == this)
                {
                    OnLoaded(loadOutput.Settings, loadOutput.RunningFWVersion, loadOutput.LatestFWVersion, loadOutput.FWReleasePriority, loadOutput.FWReleaseNotes);
                }

            }
            else if (workflow is ApplySettingWorkflow)
            {
                // The output is read from the workflow itself rather than from the event's output
                // argument.
                ApplySettingWorkflowOutput applyOutput = (ApplySettingWorkflowOutput)((ApplySettingWorkflow)workflow).Output;

                //This might notify multiple products that there was an event.  Only work upon it if it was for me.
                if (applyOutput.Product == this)
                {
                    ProductSetting setting = applyOutput.Setting;
                    Logger.D(String.Format("Setting application succeeded: {0}", setting));
                    // On success only the pending flag is updated. The applied value is not
                    // recorded as last known good here.
                    CheckRemovePendingSetting(setting);
                }
            }
        }

        /// <summary>
        /// Failed events arrive unfiltered. The apply branch checks the output's Product before
        /// acting.
        /// </summary>
        protected virtual void OnWorkflowFailed(Workflow workflow, WorkflowTask failedTask, Error error)
        {
            if (workflow != null)
            {
                Logger.E(String.Format("OnWorkflowFailed(): {0}, failedTask: {1}, error: {2}", workflow.GetType().Name, failedTask.GetType().Name, error));

                if (workflow is LoadProductWorkflow)
                {
                    // Notify the UI if load failed.
                    if (LoadListener != null)
                    {
                        LoadListener.OnProductLoadFailed(this, error);
                    } else
                    {
                        Logger.E("Logic error!  Product LoadListener is null!");
                    }
                }
                else if (workflow is ApplySettingWorkflow)
                {
                    ApplySettingWorkflowOutput applyOutput = (ApplySettingWorkflowOutput)((ApplySettingWorkflow)workflow).Output;

                    if (applyOutput != null)
                    {
                        //This might notify multiple products that there was an event.  Only work upon it if it was for me.
                        if (applyOutput.Product == this)
                        {
                            if (applyOutput.Setting != null)
                            {
                                ProductSetting setting = applyOutput.Setting;
                                Logger.E(String.Format("*** Setting application failed: {0} ***", setting));

                                // Notify the UI about the failed setting -- want to snap it back to the last known "good" setting.
                                OnSettingUpdated(setting, true);

                                CheckRemovePendingSetting(setting);

                            } else
                            {
                                Logger.E("Product.OnWorkflowFailed() ApplySettingWorkflowOutput.Output.Setting is null!");
                            }
                        }

                    } else
                    {
                        Logger.E("Product.OnWorkflowFailed() ApplySettingWorkflowOutput.Output is null!");
                    }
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
            // Matches on the task's runtime type. Any other task maps to UNDEFINED.
            switch (task)
            {
                case GetRunningFWVersionsTask _:
                    return PRODUCT_LOAD_STEP.GETTING_RUNNING_FW_VERSION;

                case GetLatestFWVersionsTask _:
                    return PRODUCT_LOAD_STEP.GETTING_LATEST_FW_VERSION;
                
                case GetFWReleaseNotesTask _:
                    return PRODUCT_LOAD_STEP.GETTING_FW_RELEASE_NOTES;

                case GetSettingsTask _:
                    return PRODUCT_LOAD_STEP.READING_DEVICE_SETTINGS;

                default:
                    return PRODUCT_LOAD_STEP.UNDEFINED;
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
                    // This S700v2 poll output type is checked for every product, not only S700v2
                    // ones.
                    S700v2.Workflows.InputOutputs.PollSettingsWorkflowOutput pollOutput = output as S700v2.Workflows.InputOutputs.PollSettingsWorkflowOutput;

                    if (pollOutput != null && pollOutput.Product.CodeName != this.CodeName)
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
                    S700v2.Workflows.InputOutputs.PollSettingsWorkflowInput pollInput = input as S700v2.Workflows.InputOutputs.PollSettingsWorkflowInput;

                    if (pollInput != null && pollInput.Product.CodeName != this.CodeName)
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
        /// Only started and finished events are filtered by product. Progress, cancel and failure
        /// events go straight to the virtual handlers.
        /// </summary>
        public void HandleWorkflowProgressEvent(System.Object sender, WorkflowProgressEventArgs args)
        {
            Workflow workflow = args.Workflow;
            WorkflowTask task = args.CurrentTask;
            float progress = args.Progress;

            OnWorkflowProgress(workflow, task, progress);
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

            OnWorkflowCanceled(workflow);
        }

        public void HandleWorkflowFailedEvent(System.Object sender, WorkflowFailedEventArgs args)
        {
            Workflow workflow = args.Workflow;
            WorkflowTask failedTask = args.FailedTask;
            Error error = args.Error;

            OnWorkflowFailed(workflow, failedTask, error);
        }

        public override String ToString()
        {
            return String.Format("[{0}]: {1}", this.GetType().Name, this.CodeName);
        }
    }
}
