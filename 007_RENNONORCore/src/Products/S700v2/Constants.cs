/*
 * Holds the firmware major version from which Quick7 receivers count as SKYWORKS hardware.
 */
namespace RENNONOR.Core.Products.S700v2 {
    public static class Constants {
        public static int SKYWORKS_VERSION_NUMBER = 6;
    }
}
