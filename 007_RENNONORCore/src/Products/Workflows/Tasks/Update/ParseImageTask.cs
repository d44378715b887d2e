using System.IO.Compression;

namespace RENNONOR.Core.Products.Workflows.Tasks.Update
{
    /// <summary>
    /// Generic task for parsing an image file (e.g. .bin, .zip, etc).
    /// </summary>
    public abstract class ParseImageTask : WorkflowTask
    {
        /// <summary>
        /// Does nothing; subclasses supply the parsing.
        /// </summary>
        protected override void StartExecution()
        {

        }
    }
}
