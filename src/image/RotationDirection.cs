/*
 * Sign of a quarter turn; ImageProcessing multiplies it by 90 degrees.
 */
using System.Drawing.Drawing2D;

namespace pelvimex.dvdcover.core.image
{
    internal enum RotationDirection
    {
        ClockWise = 1,
        CounterClockWise = -1
    }
}
