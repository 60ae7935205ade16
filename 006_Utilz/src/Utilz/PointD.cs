/*
 * A point with X, Y and optional Z coordinates, plus an Index that the constructor sets to -1.
 */
using System;
namespace Utilz
{
    public class PointD
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public int Index { get; set; }
        public PointD(double _X, double _Y, double _Z = 0)
        {
            X = _X;
            Y = _Y;
            Z = _Z;
            Index = -1;
        }

    }
}
