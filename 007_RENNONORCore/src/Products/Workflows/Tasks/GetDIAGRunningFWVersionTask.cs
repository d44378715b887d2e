/*
 * Reads the running firmware version by sending an MCU version request and publishing the parsed
 * reply as "runningFWVersion". It also records the product name and version in GlobalState. A
 * product in bootloader mode finishes without sending anything or producing that output.
 */
using System;

using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Workflows.Tasks
{
    public class GetDIAGRunningFWVersionTask : IOMessageTask
    {
        public override int MaxAttempts { get { return 10; } }

        /// <summary>
        /// Overrides must name a type that casts to GetMCUVersionOutgoingMessage and has a
        /// parameterless constructor, because Activator creates it and it is cast below.
        /// </summary>
        protected virtual Type GetFWVersionOutgoingMessageType
        {
            get { return typeof (GetMCUVersionOutgoingMessage); }
        }

        protected virtual Product Product { get; set; }

        protected override void StartExecution ()
        {
            Logger.D ();

            // The input must be non-null, because IsInBootloaderMode is read from it below.
            Product = (Product)FirstInputMatchingKey ("product");

            OnProgress (0.25f);

            if (!Product.IsInBootloaderMode)
            {
                GetMCUVersionOutgoingMessage msg = (GetMCUVersionOutgoingMessage)Activator.CreateInstance (GetFWVersionOutgoingMessageType);

                SendMessage (msg);

                OnProgress (0.5f);
            }
            else
            {
                OnFinished ();
            }
        }

        protected override bool CancelExecution ()
        {
            return false;
        }

        protected override void OnResponseReceived (IncomingIOMessage receivedMsg, OutgoingIOMessage sentMsg)
        {
			Logger.D ("receivedMsg: " + receivedMsg.GetType ().Name);

			OnProgress (0.75f);

			// GetVersion reads fields from this value, so the reply must be a
			// GetMCUVersionIncomingMessage.
			GetMCUVersionIncomingMessage msg = receivedMsg as GetMCUVersionIncomingMessage;
            Version version = GetVersion (msg);

			Logger.D (string.Format ("Running FW version: {0}", version));
            Output ["runningFWVersion"] = version;

			OnFinished ();
        }

        protected override void OnMessageFailed (OutgoingIOMessage sentMsg, Error err)
        {
            Logger.E (string.Format ("sentMsg: {0}, error: {1}", sentMsg.GetType ().Name, err));

            OnFailed (err);
        }

        protected virtual Version GetVersion (GetMCUVersionIncomingMessage msg)
        {
            var version = new Version ();
            version.Major = msg.MajorNumber;
            version.Minor = msg.MinorNumber;
            // Halo products take the revision from DecRevisionNumber; all others use
            // RevisionNumber.
            version.Release = (Product != null && Product is Products.Halo.HaloProduct) ? msg.DecRevisionNumber : msg.RevisionNumber;

            // The product and version are written to global state as a side effect of parsing.
            GlobalState.Instance.ProductName = Product.ToString ();
            GlobalState.Instance.FirmwareVersion = version.ToString ();

            return version;
        }
    }
}
