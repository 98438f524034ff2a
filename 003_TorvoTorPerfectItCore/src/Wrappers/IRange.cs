/*
 * A minimal text-span abstraction that exposes only a readable and writable Text property.
 */
using System;

namespace TorvoTor.PerfectIt.Core.Wrappers
{
    public interface IRange
    {
        String Text { get; set; }
    }
}
