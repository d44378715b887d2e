/*
 * Carries what loading a product yields: the product, its settings, the running and latest
 * firmware versions, the release priority and the release notes. The constructor sets all of them,
 * and they stay publicly settable afterward. ToString shows the type name of each reference-valued
 * member, or "null", rather than its contents.
 */
using System.Collections.Generic;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Workflows.InputOutputs
{
    /// <summary>
    /// Result of loading a product.
    /// </summary>
    public class LoadProductWorkflowOutput : WorkflowOutput
    {
        public Product Product { get; set; }
        public HashSet<ProductSetting> Settings { get; set; }
        public Version RunningFWVersion { get; set; }
        public Version LatestFWVersion { get; set; }
        public FW_RELEASE_PRIORITY FWReleasePriority { get; set; }
        public ReleaseNotes FWReleaseNotes { get; set; }

        public LoadProductWorkflowOutput(Product product, HashSet<ProductSetting> settings, 
            Version runningFWVersion, Version latestFWVersion, FW_RELEASE_PRIORITY fwReleasePriority,
            ReleaseNotes fwReleaseNotes)
        {
            Product = product;
            Settings = settings;
            RunningFWVersion = runningFWVersion;
            LatestFWVersion = latestFWVersion;
            FWReleasePriority = fwReleasePriority;
            FWReleaseNotes = fwReleaseNotes;
        }

        /// <summary>
        /// Product is printed by its own ToString, and FWReleasePriority is printed directly. The
        /// other members print only their runtime type name, so a set Settings shows as HashSet`1.
        /// </summary>
        public override string ToString() => $"[{GetType().Name}]: Product: {Product.ToString()}, Settings: { (Settings != null ? Settings.GetType().Name : "null")}, RunningFWVersion: { (RunningFWVersion != null ? RunningFWVersion.GetType().Name : "null")}, LatestFWVersion: { (LatestFWVersion != null ? LatestFWVersion.GetType().Name : "null")}, FWReleasePriority: {FWReleasePriority}, FWReleaseNotes: {(FWReleaseNotes != null ? FWReleaseNotes.GetType().Name : "null")}";
    }
}
