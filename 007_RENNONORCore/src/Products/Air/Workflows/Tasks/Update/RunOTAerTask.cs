/*
 * Runs a firmware update through a native OTAer wrapper on one or two devices, under a watchdog.
 * StartExecution builds a fresh watchdog and checks the "product" and image inputs. It then
 * creates a new IGaldeLioWrapper, hooks its feed, progress, completion and failure callbacks,
 * subscribes to endpoint errors, and keeps the device awake. Finally it starts the update on the
 * main thread. OnFinished and OnFailed undo that setup by disposing the watchdog, releasing
 * stay-awake, and clearing the callbacks and endpoint handlers.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Services.Watchdog;

namespace RENNONOR.Core.Products.Air.Workflows.Tasks.Update
{
	public class RunOTAerTask : WorkflowTask
	{
		private const int MAX_WATCHDOG_TRIES = 0;

		private IGaldeLioWrapper OTAerWrapper { get; set; }
		private IWatchdog Watchdog { get; set; }
		private Product Product { get; set; }

		protected override double TimeoutInterval
		{
			get
			{

				// Android gets 600000 and other platforms 1200000, so non-Android updates have
				// twice the time budget before the base task times out.
				if (GlobalState.Instance.NativePlatform == NATIVE_PLATFORM.ANDROID)
				{
					return 600000;
				}
				else
				{
					return 1200000;
				}
			}
		}

		public override float ProgressWeight
		{
			get
			{
				return 80;
			}
		}

		protected override void StartExecution()
		{
            Logger.D();

            // The watchdog is created before any input is checked, because OnFailed disposes it on
            // every failure path below.
            this.InitializeWatchdog();

			byte[] leftImage = (byte[])this.FirstInputMatchingKey("leftImage");
			byte[] rightImage = (byte[])this.FirstInputMatchingKey("rightImage");
            Product product = (Product)this.FirstInputMatchingKey("product");

            if (product != null)
            {
                if (product.GetType() == typeof(AirChattyProduct))
                {
                    if (rightImage != null)
                    {
                        // Product must be set before StartAirChattyOTAer runs, because
                        // GetAirChattyDevice reads this.Product rather than the input. Setting it
                        // also tells UnregisterAllActionHandlers that endpoint handlers were
                        // added.
                        this.Product = product;
                        // The watchdog keeps the image buffers so that HangedAction can restart
                        // the update; for AirChatty it reads args[0] as the right image.
                        Watchdog.HangedActionArguments = new List<Object> { rightImage };
                        this.StartAirChattyOTAer(rightImage);

                    }                   
                    else
                    {
                        Error err = new Error(GetType().Name, Error.CODE.INCONSISTENT_STATE, "'leftImage' WorkflowTask input is missing.");
                        Logger.W("error: " + err);
                        this.OnFailed(err);
                    }
                }
                else
                {                  
                    if (leftImage != null & rightImage != null)
                    {
                        this.Product = product;
                        // The list order, left then right, matches how HangedAction reads args[0]
                        // and args[1] on a restart.
                        Watchdog.HangedActionArguments = new List<Object> { leftImage, rightImage };
						// GetAirPearlDevices does more than look up devices: it creates the
						// wrapper and sets its callbacks, so it must run before
						// StartAirPearlOTAer.
						var lrDevices = GetAirPearlDevices(product);
						this.StartAirPearlOTAer(leftImage, rightImage, lrDevices.Item1, lrDevices.Item2);
                    }
                    else
                    {
                        Error err = new Error(GetType().Name, Error.CODE.INCONSISTENT_STATE, "'leftImage' or 'rightImage' WorkflowTask input is missing.");
                        Logger.W("error: " + err);
                        this.OnFailed(err);
                    }
                }
                
            }
            else
            {
                Error err = new Error(GetType().Name, Error.CODE.INCONSISTENT_STATE, "'product' WorkflowTask input is missing.");
                Logger.W("error: " + err);
                this.OnFailed(err);
            }
        }

        protected override void OnFinished()
        {
            // This cleanup is shared with OnFailed: the watchdog is disposed, stay-awake is turned
            // off, and callbacks and endpoint handlers are removed, so later wrapper callbacks and
            // endpoint errors no longer reach this task.
            Watchdog.Dispose();
            DependencyService.Get<ICaffeine>().StayAwake(false);
            UnregisterAllActionHandlers();
            base.OnFinished();
        }

        protected override void OnFailed(Error error, bool terminal = false)
        {
            Watchdog.Dispose();
            DependencyService.Get<ICaffeine>().StayAwake(false);
            UnregisterAllActionHandlers();

            // Only the failure path asks the wrapper to drop its IO device event handlers;
            // OTAerWrapper is still null if the failure came before any device setup.
            if (this.OTAerWrapper != null)
            {
                this.OTAerWrapper.UnregisterIODeviceEventHandlers();
            }
            base.OnFailed(error, false);
        }

        private void OnOTAerFeedWatchdog()
        {
            Watchdog.Feed();
        }

        private void OnOTAerUpdatedProgress(float percent)
        {
            OnProgress(percent);
        }

        private void OnOTAerCompleted()
        {
            Logger.T("OTA Completed");
            OnFinished();
        }

        private void OnOTAerFailed(AW_OTA_ERROR error)
        {
            // The native error code survives only in the message text; the task error code is
            // UNKNOWN for every native error, including the watchdog's
            // FAILED_TO_MAX_RETRIES_WATCHDOG.
            var taskError = new Error(GetType().Name, Error.CODE.UNKNOWN, $"Native OTAer returned error code: {error}.");
            OnFailed(taskError);
        }

        //This function must be run in the UI thread otherwise the app can crash in few devices.
        private void StartAirPearlOTAer(byte[] lImageBuf, byte[] rImageBuf, IIODevice lDevice, IIODevice rDevice)
        {
            Device.BeginInvokeOnMainThread(() => {
                // Because the watchdog starts inside the same main-thread callback, its timing
                // begins when Update is about to run, not when the work is queued.
                Watchdog.Start();
                OTAerWrapper.Update(false, lImageBuf, rImageBuf, lDevice, rDevice);
            });
        }


        private void StartAirChattyOTAer(byte[] rImageBuf)
        {
            // Resolving the device also creates the wrapper and hooks its callbacks, and this
            // happens on the calling thread, before the main-thread dispatch.
            var primaryDevice = GetAirChattyDevice();
            Device.BeginInvokeOnMainThread(() => {
                Watchdog.Start();
                // The AirChatty call passes true with a null left image and a null left device,
                // and puts the single image and the primary device in the right-hand slots.
                OTAerWrapper.Update(true, null, rImageBuf, null, primaryDevice);
            });
        }

       

        private Tuple<IIODevice, IIODevice> GetAirPearlDevices(Product product)
		{
            var airPearlProduct = (AirPearlProduct)product;
            var ep = airPearlProduct.Endpoint1;
            ep.ErrorOccurred += OnEndpointError;
            var ep2 = airPearlProduct.Endpoint2;
            ep2.ErrorOccurred += OnEndpointError;
            
            // Stay-awake is switched on here, which is why OnFinished and OnFailed both switch it
            // off.
            DependencyService.Get<ICaffeine>().StayAwake(true);

            OTAerWrapper = null;
            // Each call fetches a new wrapper instance, so a restart from HangedAction replaces
            // the previous wrapper and its callbacks.
            OTAerWrapper = DependencyService.Get<IGaldeLioWrapper>(DependencyFetchTarget.NewInstance);
            OTAerWrapper.FeedWatchdog = this.OnOTAerFeedWatchdog;
            OTAerWrapper.Updated = this.OnOTAerUpdatedProgress;
            OTAerWrapper.Completed = this.OnOTAerCompleted;
            OTAerWrapper.Failed = this.OnOTAerFailed;

            // The devices come from the "leftAWDevice" and "rightAWDevice" inputs, which
            // GetLeftRightTask produces, rather than from the endpoints subscribed above.
            IIODevice leftDevice = (IIODevice)FirstInputMatchingKey("leftAWDevice");
            IIODevice rightDevice = (IIODevice)FirstInputMatchingKey("rightAWDevice");

            return new Tuple<IIODevice, IIODevice>(leftDevice, rightDevice);
        }

        private IIODevice GetAirChattyDevice()
		{
            var airchattyProduct = this.Product as AirChattyProduct;
            var ep = airchattyProduct.ApplicationEndpoint;
            ep.ErrorOccurred += OnEndpointError;
            DependencyService.Get<ICaffeine>().StayAwake(true);

            OTAerWrapper = null;
            OTAerWrapper = DependencyService.Get<IGaldeLioWrapper>(DependencyFetchTarget.NewInstance);
            OTAerWrapper.FeedWatchdog = this.OnOTAerFeedWatchdog;
            OTAerWrapper.Updated = this.OnOTAerUpdatedProgress;
            OTAerWrapper.Completed = this.OnOTAerCompleted;
            OTAerWrapper.Failed = this.OnOTAerFailed;

            return (IIODevice)FirstInputMatchingKey("primaryAWDevice");
		}

        private void UnregisterAllActionHandlers()
        {
            if (this.OTAerWrapper != null)
            {
                this.OTAerWrapper.Updated = null;
                this.OTAerWrapper.Completed = null;
                this.OTAerWrapper.Failed = null;
                this.OTAerWrapper.FeedWatchdog = null;
            }

            // Product is assigned only on the paths that subscribed endpoint error handlers, so
            // this check skips the removal when setup never ran.
            if (this.Product != null)
            {
				Product product = (Product)this.FirstInputMatchingKey("product");
				if (product.GetType() == typeof(AirChattyProduct))
                {
                    UnregisterAirChatyActionHandlers(product);
                } else {
					UnregisterAirPearlActionHandlers(product);
				}
			}	

        }

        private void UnregisterAirPearlActionHandlers(Product product)
        {
            AirPearlProduct airPearlProduct = product as AirPearlProduct;
            if (airPearlProduct.Endpoint1 != null )
            {
                var ep = airPearlProduct.Endpoint1;
                ep.ErrorOccurred -= OnEndpointError;
            }

            if (airPearlProduct.Endpoint2 != null)
            {
                var ep = airPearlProduct.Endpoint2;
                ep.ErrorOccurred -= OnEndpointError;
            }
        }

        private void UnregisterAirChatyActionHandlers(Product product)
        {
            AirChattyProduct airChattyProduct = product as AirChattyProduct;
            if (airChattyProduct.ApplicationEndpoint != null)
            {
                var ep = airChattyProduct.ApplicationEndpoint;
                ep.ErrorOccurred -= OnEndpointError;
            }
        }

        protected void OnEndpointError(ProductEndpoint endpoint, Error error)
        {
            Logger.E($"endpoint: {endpoint}, error: {error}");

            // Dispatch uses the same exact-type test as StartExecution. The per-product handlers
            // then ignore errors from endpoints that take no part in the update.
            if (FirstInputMatchingKey("product").GetType() == typeof(AirChattyProduct))
            {
                OnAirChattyEndpointError(endpoint, error);
            }
            else
            {
                OnAirPearlEndpointerror(endpoint, error);
            }
		}

        private void OnAirPearlEndpointerror(ProductEndpoint endpoint, Error error)
		{
            AirPearlProduct airPearlProduct = this.Product as AirPearlProduct;
            // Only errors raised by Endpoint1 or Endpoint2 fail the update; errors from other
            // endpoints are only logged above.
            if (endpoint == airPearlProduct.Endpoint1 || endpoint == airPearlProduct.Endpoint2)
            {
				Logger.E($"Update failed because an endpoiont error occurred: {error}");
				OnFailed(error);
			}
		}

        private void OnAirChattyEndpointError(ProductEndpoint endpoint, Error error)
        {
            AirChattyProduct airChattyProduct = this.Product as AirChattyProduct;
            if (endpoint == airChattyProduct.ApplicationEndpoint)
            {
                Logger.E($"Update failed because an application endpoiont error occurred: {error}");
                OnFailed(error);
            }
        }

        private void InitializeWatchdog()
        {
            // Disposing any previous watchdog keeps a repeated StartExecution from leaving an
            // earlier watchdog undisposed.
            if (this.Watchdog != null)
            {
                this.Watchdog.Dispose();
                this.Watchdog = null;
            }
            
            this.Watchdog = new Watchdog();
            this.Watchdog.MaxIntents = MAX_WATCHDOG_TRIES;
            // StopAction stops the native update if a wrapper exists, then fails the task through
            // OnOTAerFailed, which runs the usual cleanup in OnFailed.
            this.Watchdog.StopAction = () => {
                if (this.OTAerWrapper != null)
                {
                    this.OTAerWrapper.Stop();
                }
                this.OnOTAerFailed(AW_OTA_ERROR.FAILED_TO_MAX_RETRIES_WATCHDOG);
            };
            
            // HangedAction restarts the update with the buffers saved in HangedActionArguments.
            // For AirPearl it rebuilds the wrapper through GetAirPearlDevices, and for AirChatty
            // StartAirChattyOTAer does the same through GetAirChattyDevice.
            this.Watchdog.HangedAction = (List<object> args) => {
                if (this.Product is AirPearlProduct)
                {
                    var lrDevices = this.GetAirPearlDevices(this.Product);
                    this.StartAirPearlOTAer(args[0] as byte[], args[1] as byte[], lrDevices.Item1, lrDevices.Item2);
                }
                else
                {
                    this.StartAirChattyOTAer(args[0] as byte[]);
                }
             };
        }
    }
}
