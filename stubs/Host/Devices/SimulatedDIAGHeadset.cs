// Stand-in for the DIAG side of a real headset: a simulated device that reads each 64-byte output
// report as a DIAG request [cmd, dst, src, subcmd, 60-byte payload] and answers with a DIAG response
// [cmd, dst = request's src, src = request's dst, status, subcmd, 59-byte payload], status 0x02 on
// success (007 IOMessages/DIAG/Constants). The Core checks the command byte, the status byte and the
// sub-command byte against its request (IncomingDIAGMessage.ResponseStatus); the addresses are those
// of the endpoint the request came from, swapped. What each request does is up to the product.
using System;
using RENNONOR.Core;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using DIAG = RENNONOR.Core.Products.IOMessages.DIAG.Constants;

namespace RENNONOR.Host.Platform.Devices
{
    /// <summary>
    /// One DIAG request as the headset reads it.
    /// </summary>
    public sealed class DIAGRequest
    {
        readonly byte[] _frame;

        public DIAGRequest(byte[] frame)
        {
            if (frame == null || frame.Length < DIAG.OUTGOING_MESSAGE_SIZE)
            {
                throw new ArgumentException("A DIAG request is 64 bytes.", nameof(frame));
            }
            _frame = (byte[])frame.Clone();
        }

        public byte[] Frame => (byte[])_frame.Clone();

        public byte Command => _frame[DIAG.MESSAGE_COMMAND_ID_INDEX];

        public DIAG.DIAG_ADDRESS Destination => (DIAG.DIAG_ADDRESS)_frame[DIAG.OUTGOING_MESSAGE_DST_INDEX];

        public DIAG.DIAG_ADDRESS Source => (DIAG.DIAG_ADDRESS)_frame[DIAG.OUTGOING_MESSAGE_SRC_INDEX];

        public byte SubCommand => _frame[DIAG.OUTGOING_MESSAGE_SUB_COMMAND_ID_INDEX];

        /// <summary>
        /// Payload byte i (frame byte 4 + i).
        /// </summary>
        public byte this[int payloadIndex] => _frame[DIAG.OUTGOING_MESSAGE_HEADER_SIZE + payloadIndex];

        /// <summary>
        /// The 60 payload bytes.
        /// </summary>
        public byte[] Payload
        {
            get
            {
                byte[] payload = new byte[DIAG.OUTGOING_MESSAGE_PAYLOAD_SIZE];
                Array.Copy(_frame, DIAG.OUTGOING_MESSAGE_HEADER_SIZE, payload, 0, payload.Length);
                return payload;
            }
        }

        public override string ToString()
        {
            return string.Format("cmd 0x{0:X2}, dst {1}, src {2}, sub 0x{3:X2}", Command, Destination, Source, SubCommand);
        }
    }

    /// <summary>
    /// What the headset does with a request: answer with a payload (success status), answer with a
    /// failure status, or not answer at all.
    /// </summary>
    public sealed class DIAGAnswer
    {
        DIAGAnswer(bool hasReply, byte? status, byte[] payload)
        {
            HasReply = hasReply;
            Status = status;
            Payload = payload ?? new byte[0];
        }

        /// <summary>
        /// No response frame (the device ignores the request or cannot reach whoever must answer it).
        /// </summary>
        public static readonly DIAGAnswer None = new DIAGAnswer(false, null, null);

        /// <summary>
        /// A response with the success status and these payload bytes (at most 59).
        /// </summary>
        public static DIAGAnswer Success(params byte[] payload)
        {
            if (payload != null && payload.Length > DIAG.INCOMING_MESSAGE_PAYLOAD_SIZE)
            {
                throw new ArgumentException("A DIAG response carries at most 59 payload bytes.", nameof(payload));
            }
            return new DIAGAnswer(true, null, payload);
        }

        /// <summary>
        /// A response whose status byte reports a failure.
        /// </summary>
        public static DIAGAnswer Failure(byte status = SimulatedDIAGHeadset.STATUS_FAILURE)
        {
            return new DIAGAnswer(true, status, null);
        }

        public bool HasReply { get; }

        /// <summary>
        /// null: the headset's success status.
        /// </summary>
        public byte? Status { get; }

        public byte[] Payload { get; }
    }

    public abstract class SimulatedDIAGHeadset : SimulatedDevice
    {
        public const byte STATUS_SUCCESS = DIAG.STATUS_SUCCESS;

        /// <summary>
        /// Any status but 0x02 is a failure to the Core (BAD_STATUS); this one is the simulated
        /// headsets' "rejected".
        /// </summary>
        public const byte STATUS_FAILURE = 0x03;

        readonly object _faultLock = new object();
        byte? _nextFailureStatus;
        int _failuresLeft;
        bool _dropNextRequest;

        protected SimulatedDIAGHeadset(string description, USB_VID vendorId, USB_PID productId,
            LOGICAL_TRANSPORT_TYPE logicalTransportType = LOGICAL_TRANSPORT_TYPE.HID_INPUT_OUTPUT)
            : base(description, vendorId, productId, logicalTransportType)
        {
        }

        /// <summary>
        /// The next request (or the next count requests) is rejected: it changes nothing and its
        /// response carries this status.
        /// </summary>
        public void FailNextReply(byte status = STATUS_FAILURE, int count = 1)
        {
            lock (_faultLock)
            {
                _nextFailureStatus = status;
                _failuresLeft = count;
            }
        }

        /// <summary>
        /// The next request is lost: nothing changes and no response comes (the Core times out).
        /// </summary>
        public void DropNextReply()
        {
            lock (_faultLock)
            {
                _dropNextRequest = true;
            }
        }

        /// <summary>
        /// What the headset does with one request.
        /// </summary>
        protected abstract DIAGAnswer Answer(DIAGRequest request);

        /// <summary>
        /// The status byte of a successful response.
        /// </summary>
        protected virtual byte SuccessStatus(DIAGRequest request)
        {
            return STATUS_SUCCESS;
        }

        protected sealed override byte[] OnOutputReport(byte[] report)
        {
            var request = new DIAGRequest(report);

            byte? failure;
            bool drop;
            lock (_faultLock)
            {
                failure = _nextFailureStatus;
                drop = _dropNextRequest;
                if (failure != null && --_failuresLeft <= 0)
                {
                    _nextFailureStatus = null;
                }
                _dropNextRequest = false;
            }

            DIAGAnswer answer;
            if (drop)
            {
                answer = DIAGAnswer.None;
            }
            else if (failure != null)
            {
                answer = DIAGAnswer.Failure(failure.Value);
            }
            else
            {
                answer = Answer(request);
            }

            if (!answer.HasReply)
            {
                Logger.D(string.Format("[{0}] No answer to {1}", Description, request));
                return null;
            }
            return Response(request, answer.Status ?? SuccessStatus(request), answer.Payload);
        }

        /// <summary>
        /// [cmd, request's src, request's dst, status, request's sub-command, payload...], 64 bytes.
        /// </summary>
        public static byte[] Response(DIAGRequest request, byte status, byte[] payload)
        {
            byte[] response = new byte[DIAG.INCOMING_MESSAGE_SIZE];
            response[DIAG.MESSAGE_COMMAND_ID_INDEX] = request.Command;
            response[DIAG.INCOMING_MESSAGE_DST_INDEX] = (byte)request.Source;
            response[DIAG.INCOMING_MESSAGE_SRC_INDEX] = (byte)request.Destination;
            response[DIAG.INCOMING_MESSAGE_STATUS_INDEX] = status;
            response[DIAG.INCOMING_MESSAGE_SUBCOMMAND_ID_INDEX] = request.SubCommand;
            if (payload != null)
            {
                Array.Copy(payload, 0, response, DIAG.INCOMING_MESSAGE_HEADER_SIZE, Math.Min(payload.Length, DIAG.INCOMING_MESSAGE_PAYLOAD_SIZE));
            }
            return response;
        }
    }
}
