/*
 * Two mutable int fields; a default Range has both at zero.
 */
using System;

namespace RENNONOR.Core.Utilities
{
    public struct Range
    {
        public int Start;
        public int End;
    }
}
