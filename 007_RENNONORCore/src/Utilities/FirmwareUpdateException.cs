using RENNONOR.Core.Products;

namespace RENNONOR.Core.Utilities
{
    /// <summary>
    /// Thrown by the firmware checks when a newer firmware should be offered. The message says
    /// which versions were compared; the properties carry what the update dialog shows.
    /// </summary>
    public class FirmwareUpdateException : BaseCustomException
    {
        public FirmwareUpdateException(string message) : base(message)
        {
        }

        public string Title { get; set; }

        public string Body { get; set; }

        /// <summary>
        /// Where the user gets the update when the app cannot install it itself.
        /// </summary>
        public string Link { get; set; }

        public ReleaseNotes ReleaseNotes { get; set; }

        /// <summary>
        /// The release is urgent (mandatory).
        /// </summary>
        public bool IsHighPriority { get; set; }

        /// <summary>
        /// The product is updated from inside the app (the Air products).
        /// </summary>
        public bool IsAirProduct { get; set; }
    }
}
