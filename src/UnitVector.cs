using System;
using System.Drawing;

namespace Bohr_Model_Generator
{
	/// <summary>
	/// A line of the given length from a start point; the angle is in degrees, 0 points north
	/// (up the bitmap) and it grows clockwise.
	/// </summary>
	internal class UnitVector
	{
		public UnitVector(PointF start, double length, double angle)
		{
			double radians = angle * Math.PI / 180;
			
			//y grows downward on a bitmap
			EndPoint = new PointF((float)(start.X + length * Math.Sin(radians)), 
			                      (float)(start.Y - length * Math.Cos(radians)));
		}
		
		public PointF EndPoint { get; private set; }
	}
}
