/*
 * Names the Quick 7 hardware variants, numbered from 1.
 */
namespace RENNONOR.Core.Products.S700v2
{
    public enum QUICK7_HARDWARE
    {
        SKYWORKS = 1,
        /// <summary>
        /// Implicitly 2, one above SKYWORKS.
        /// </summary>
        PIC_32
    }
}
