using RENNONOR.Core.Products;

namespace RENNONOR.Core.Utilities
{
    /// <summary>
    /// Thrown when a newer version of the app is available at a priority that must interrupt the
    /// user; the catcher shows Title and Body in a dialog, with ReleaseNotes as its text area.
    /// </summary>
    public class SoftwareUpdateException : BaseCustomException
    {
        public string Title { get; set; }

        public string Body { get; set; }

        public ReleaseNotes ReleaseNotes { get; set; }

        /// <summary>
        /// True when the update may not be postponed.
        /// </summary>
        public bool IsHighPriority { get; set; }

        public SoftwareUpdateException(string message) : base(message)
        {
        }
    }
}
