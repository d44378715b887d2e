/*
 * Holds two interface GUIDs, each parsed once from its string form when the class initializes.
 */
using System;
namespace RENNONOR.Products
{
    public static class Constants
    {
        public static readonly Guid TB_WINUSB_INTERFACE_ID = Guid.Parse("58d07210-27c1-11dd-bd0b-0800200c9a66");
        public static readonly Guid TB_HID_INTERFACE_ID = Guid.Parse("4d1e55b2-f16f-11cf-88cb-001111000030");
    }
}
