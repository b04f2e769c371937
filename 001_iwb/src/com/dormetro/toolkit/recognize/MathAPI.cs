/*
 * Plane geometry helpers for shape recognition: Euclidean distance, the angle at the middle of
 * three points, and the acute angle between two lines given by point pairs or slopes.
 */
using System;
using System.Drawing;

namespace com.dormetro.toolkit.recognize
{
    class MathAPI
    {
        public static double point_distance(double X1, double Y1, double X2, double Y2)
        {
            return Math.Sqrt(Math.Pow(X1 - X2, 2) + Math.Pow(Y1 - Y2, 2));
        }

        public static double point_distance(PointF p1, PointF p2)
        {
            return point_distance(p1.X, p1.Y, p2.X, p2.Y);
        }
        /// <summary>
        /// Law of cosines for the angle at pt2, in degrees from 0 to 180. If pt2 coincides with pt1
        /// or pt3, the division gives NaN. NaN fails every &lt; test, so the parser treats that
        /// point as straight.
        /// </summary>
        public static double angle_from_3_Point(PointF pt1, PointF pt2, PointF pt3)
        {
            return Math.Acos((Math.Pow(point_distance(pt2, pt3), 2) + Math.Pow(point_distance(pt1, pt2), 2) - Math.Pow(point_distance(pt1, pt3), 2)) / (2 * point_distance(pt2, pt3) * point_distance(pt1, pt2))) * 180.0 / Math.PI;
        }
        public static double angle_from_4_Point(PointF pt1, PointF pt2, PointF pt3, PointF pt4)
        {
            return angle_from_two_m((pt2.Y - pt1.Y) / (pt2.X - pt1.X), (pt4.Y - pt3.Y) / (pt4.X - pt3.X));
        }

        /// <summary>
        /// Acute angle between two lines from their slopes, 0 to 90 degrees. Infinite slopes are
        /// vertical lines. Example: m1 = 1, m2 = 0 gives atan(1) = 45. For perpendicular slopes, 1
        /// + m1*m2 is 0, the quotient is infinite and the result is 90.
        /// </summary>
        public static double angle_from_two_m(double m1, double m2)
        {
            double angle = 0;
            if (double.IsInfinity(m1) && double.IsInfinity(m2))
                angle = 0;
            else if (double.IsInfinity(m1))
                angle = Math.Atan(Math.Abs(1 / m2)) * 180.0 / Math.PI;
            else if (double.IsInfinity(m2))
                angle = Math.Atan(Math.Abs(1 / m1)) * 180.0 / Math.PI;
            else
                angle = Math.Atan(Math.Abs((m1 - m2) / (1 + m1 * m2))) * 180.0 / Math.PI;
            return angle;
        }
    }
}
