using System;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace Jalnovex.Library.Extensions
{
    /// <summary>
    /// Extensions for use on C# Drawing classes.
    /// </summary>
    public static class DrawingExtensions
    {
        /// <summary>
        /// Gets the center point of a Rectangle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Point Center(this Rectangle bounds)
        {
            // Integer division rounds down, so a 5-by-5 rectangle at 0,0 has its center at 2,2.
            return new Point(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
        }

        /// <summary>
        /// Gets the distance to a specified a Point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double DistanceTo(this Point p1, Point p2)
        {
            // Euclidean distance: from 0,0 to 3,4 it is 5.
            return Math.Sqrt(Math.Pow(p1.X - p2.X, 2) + Math.Pow(p1.Y - p2.Y, 2));
        }
    }
}
