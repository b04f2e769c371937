/*
 * Turns a freehand stroke, given as a list of short path segments, into a cleaner shape. Each
 * segment is reduced to the centre of its bounds. The turning angle at each centre is measured,
 * and sharp turns are kept as corners. With corners the result is a polyline through them. With no
 * bend at all it is one straight line. A bent stroke without sharp corners becomes an ellipse if
 * its bounds are roughly square. Otherwise the result is an empty list. All angle work goes
 * through MathAPI.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace com.dormetro.toolkit.recognize
{
    class GraphPathParser
    {
        /// <summary>
        /// The result is always a new list of new paths, except for short input, which comes back
        /// as the same list.
        /// </summary>
        public static List<GraphicsPath> parseRecognize(List<GraphicsPath> source)
        {
            // Four or fewer segments are too few to judge, so they are returned untouched.
            if (source.Count > 4)
            {
                List<GraphicsPath> ret = new List<GraphicsPath>();
                List<PointF> conerPoint = new List<PointF>();
                PointF ptVoid = PointF.Empty;
                PointF p = ptVoid;
                PointF pLast = ptVoid;
                PointF pCenter = ptVoid;
                PointF pHead = ptVoid;
                bool noneCorner = true;

                RectangleF outerRect = new RectangleF();
                
                // Starting at 1 leaves source[0] out of the centres and the outer bounds. Its last
                // point is read separately below as the start of the shape.
                for (int i = 1; i < source.Count; i++)
                {
                    RectangleF rect = source[i].GetBounds();
                    pCenter = new PointF(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
                    // pHead only marks that a first rect was seen. This lets outerRect start from
                    // that rect rather than the empty rectangle, which Union would stretch out to
                    // the origin.
                    if (pHead == ptVoid)
                    {
                        pHead = pCenter;//Set the Head Point
                        outerRect = rect;
                    }
                    else
                        outerRect = RectangleF.Union(outerRect, rect);

                    // An angle needs two centres before this one, so the first check waits for pLast.
                    if (p != ptVoid && pLast != ptVoid)
                    {
                        // Once a corner exists, the angle is measured from that corner instead of
                        // from the previous centre, so a slow bend keeps growing until it crosses
                        // the threshold.
                        if (conerPoint.Count > 0)
                            pLast = conerPoint.Last();//Set the LastCornor
                        // Angle at p in degrees, where 180 is straight on. Example: pLast (0,0), p
                        // (10,0), centre (20,0) gives 180, no bend. Centre (10,10) gives 90, which
                        // is below 150, so p becomes a corner.
                        double anglePLastToPCenter = MathAPI.angle_from_3_Point(pLast, p, pCenter);

                        //                            Point2 Point3
                        //                             P     C
                        //                              \   /
                        //                               \ /
                        //                               /
                        //                              /
                        //                             P 
                        //                           Point1      
                        //
                        //坐标系 中的 锐角分布 形成的算法。
                        if (anglePLastToPCenter < 170)
                        { //不为直线
                            noneCorner = false;
                            // Angles from 150 up to 170 clear noneCorner but add no corner, so a
                            // smoothly curving stroke falls through to the ellipse test.
                            if (anglePLastToPCenter < 150)
                            {
                                conerPoint.Add(p);
                            }
                        }
                    }
                    pLast = p;
                    p = pCenter;
                }
                // Corners are framed by the last point of the first and last segments, then joined
                // pairwise into separate line paths. With two corners this gives four points and
                // three lines.
                if (conerPoint.Count > 0)
                {
                    PointF firstP = source[0].GetLastPoint();
                    PointF lastP = source[source.Count - 1].GetLastPoint();
                    // Ends closer than 100 units are snapped together, so a drawn triangle closes
                    // on its start point.
                    if (MathAPI.point_distance(firstP.X, firstP.Y, lastP.X, lastP.Y) < 100)
                        lastP = firstP;
                    conerPoint.Insert(0, firstP);
                    conerPoint.Add(lastP);
                    for (int i = 0; i < conerPoint.Count - 1; i++)
                    {
                        GraphicsPath gp = new GraphicsPath();
                        gp.AddLine(conerPoint[i], conerPoint[i + 1]);
                        ret.Add(gp);
                    }
                }
                else if (noneCorner)
                {
                    PointF firstP = source[0].GetLastPoint();
                    PointF lastP = source[source.Count - 1].GetLastPoint();
                    GraphicsPath gp = new GraphicsPath();
                    gp.AddLine(firstP, lastP);
                    ret.Add(gp);
                }
                else if(outerRect.Width / outerRect.Height >= 0.8 && outerRect.Width / outerRect.Height <= 1.2)
                {
                    GraphicsPath gp = new GraphicsPath();
                    gp.AddEllipse(outerRect);
                    ret.Add(gp);
                }
                return ret;
            }
            else            
                return source;
            
        }
    }
}
