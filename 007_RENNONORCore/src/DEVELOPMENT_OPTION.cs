/*
 * Bit flags that combine with |; for example, SHAKE_TO_LOG | CALCULATOR is 9, and NONE is 0.
 */
using System;

namespace RENNONOR.Core
{
    [Flags]
    public enum DEVELOPMENT_OPTION
    {
        NONE = 0,
        SHAKE_TO_LOG = 1 << 0,
        FAKE_CONNECT_BUTTONS = 1 << 1,
        SIMULATE_PRODUCT = 1 << 2,
        CALCULATOR = 1 << 3
    }
}
