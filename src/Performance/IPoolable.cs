/*
 * Exposes a settable Index and Used flag for pooled objects.
 */
using System;

namespace LD23.Performance
{
    public interface IPoolable
    {
        int Index { get; set; }
        bool Used { get; set; }
    }
}
