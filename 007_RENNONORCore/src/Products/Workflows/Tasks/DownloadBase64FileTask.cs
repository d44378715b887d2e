/*
 * Decodes a downloaded body that holds a quoted Base64 string and hands the raw bytes to
 * OnDownloadComplete.
 */
using System;
using System.Text;

using RENNONOR.Core.Network;

namespace RENNONOR.Core.Products.Workflows.Tasks
{
    public class DownloadBase64FileTask : DownloadFileTask
    {
        protected override void _OnDownloadComplete (byte [] encoded)
        {
            // The byte count is used as the character count, so the trim is exact only for
            // single-byte text.
            byte [] buffer = Convert.FromBase64String (Encoding.UTF8.GetString (encoded).Substring (1, encoded.Length - 2)); // strip quote marks
            OnDownloadComplete (buffer);
        }
    }
}
