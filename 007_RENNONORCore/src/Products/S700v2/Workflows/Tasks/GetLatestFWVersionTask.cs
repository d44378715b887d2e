/*
 * Picks the USB product ID used to look up the newest firmware. For an S700v2PProduct, matched by
 * exact type, the ID comes from the runningFWVersion input; every other product uses the base
 * lookup.
 */
using System;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.S700v2.Workflows.Tasks {
    public class GetLatestFWVersionTask : Products.Workflows.Tasks.GetLatestFWVersionTask {

        protected override USB_PID PIDForProduct(Product product) {
            if (product.GetType() == typeof(S700v2PProduct)) {
                return S700v2PProduct.PIDForFirmwareVersion((Version)FirstInputMatchingKey("runningFWVersion"));
            }
            return base.PIDForProduct(product);
        }
    }
}
