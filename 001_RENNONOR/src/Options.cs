/*
 * Development feature flags, combinable as bits, and a run mode of production, staging or
 * development.
 */
using System;

namespace RENNONOR
{
    [Flags]
    public enum DEVELOPMENT_OPTION
    {
        NONE = 0,
        SHAKE_TO_LOG = 1 << 0,
        FAKE_CONNECT_BUTTONS = 1 << 1
    }

    public enum RUN_MODE
    {
        PRODUCTION = 0,
        STAGING = 1,
        DEVELOPMENT = 2
    }
}
