/*
 * Serializable mirrors of drawn shapes. Pens, brushes and paths are not serializable in GDI+, so a
 * shape is turned into data classes holding plain values: colours, widths, point arrays and type
 * arrays. On load the data is rebuilt into live GDI+ objects. DrawActionSet groups a saved
 * drawing: the main action list, an array of further action lists and the matching frame
 * background images. Each DrawAction pairs a converted shape with its UndoRedoAction.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

namespace iwb
{
    [System.Serializable]
    public class DrawActionSet
    {
        /// <summary>
        /// The XML names the list element DrawActionList and each item DrawAction.
        /// </summary>
        [XmlArray("DrawActionList")]
        [XmlArrayItem("DrawAction", typeof(DrawAction))]
        public List<DrawAction> DrawActionList { get; set; }
        public List<DrawAction>[] MultiPenDrawActionList { get; set; }
        public object[] MultiPenFrameBgImage { get; set; }
    }

    /// <summary>
    /// XmlRoot only takes effect when a DrawAction is serialized as the document root.
    /// </summary>
    [System.Serializable]
    [XmlRoot("DrawActionSet")]
    public class DrawAction
    {
        public IWBShape_Serializable Property1 { get; set; }
        public UndoRedoAction Property2 { get; set; }
    }

    [System.Serializable]
    public class IWBShape_Serializable
    {
        public GraphicsPathData DrawingPath { get; set; }
        public PenData DrawingPen { get; set; }
        public SolidBrushData DrawingBrush { get; set; }
        public List<GraphicsPathData> ListGP { get; set; }
        public DRAWING_MODE DrawingMode { get; set; }
        public PAINT_MODE PaintMode { get; set; }
        /// <summary>
        /// The image is assigned as it is, not turned into data like the pen and path.
        /// </summary>
        public Bitmap DrawingImage { get; set; }
        public Point ImgLocation { get; set; }
        public DRAW_SIZE_TYPE Draw_size_type { get; set; }


        /// <summary>
        /// Scalar members are copied directly. A null path, pen, brush or list stays null. ListGP
        /// is converted item by item in the same order, so index i still names the same path.
        /// </summary>
        public static IWBShape_Serializable convert_IWBShape_to_IWBShape_Serializable(IWBShape iwbShape)
        {
            IWBShape_Serializable iwbShape_Serializable = new IWBShape_Serializable();
            iwbShape_Serializable.DrawingMode = iwbShape.DrawingMode;
            iwbShape_Serializable.PaintMode = iwbShape.PaintMode;
            if (iwbShape.DrawingImage != null)
            {
                iwbShape_Serializable.DrawingImage = iwbShape.DrawingImage;
            }

            iwbShape_Serializable.ImgLocation = iwbShape.ImgLocation;
            iwbShape_Serializable.Draw_size_type = iwbShape.Draw_size_type;
            if (iwbShape.DrawingPath != null)
            {
                iwbShape_Serializable.DrawingPath = new GraphicsPathData(iwbShape.DrawingPath);
            }
            if (iwbShape.DrawingPen != null)
            {
                iwbShape_Serializable.DrawingPen = new PenData(iwbShape.DrawingPen);
            }
            if (iwbShape.DrawingBrush != null)
            {
                iwbShape_Serializable.DrawingBrush = new SolidBrushData(iwbShape.DrawingBrush);
            }
            if (iwbShape.ListGP != null)
            {
                List<GraphicsPathData> list_GPD = new List<GraphicsPathData>();
                for (int i = 0; i < iwbShape.ListGP.Count; i++)
                {
                    list_GPD.Add(new GraphicsPathData(iwbShape.ListGP[i]));
                }
                iwbShape_Serializable.ListGP = list_GPD;
            }

            return iwbShape_Serializable;
        }
        /// <summary>
        /// Reverses the conversion member by member. Any pen that comes back has round caps,
        /// whatever caps the original had.
        /// </summary>
        public static IWBShape convert_IWBShape_Serializable_to_IWBShape(IWBShape_Serializable iwbShape_Serializable)
        {
            IWBShape iwbShape = new IWBShape();
            iwbShape.DrawingMode = iwbShape_Serializable.DrawingMode;
            iwbShape.PaintMode = iwbShape_Serializable.PaintMode;
            if (iwbShape_Serializable.DrawingImage != null)
            {
                iwbShape.DrawingImage = iwbShape_Serializable.DrawingImage;
            }

            iwbShape.ImgLocation = iwbShape_Serializable.ImgLocation;
            iwbShape.Draw_size_type = iwbShape_Serializable.Draw_size_type;
            if (iwbShape_Serializable.DrawingPath != null)
            {
                iwbShape.DrawingPath = GraphicsPathData.GetGraphicsPath(iwbShape_Serializable.DrawingPath);
            }
            if (iwbShape_Serializable.DrawingPen != null)
            {
                iwbShape.DrawingPen = PenData.GetPen(iwbShape_Serializable.DrawingPen);
            }
            if (iwbShape_Serializable.DrawingBrush != null)
            {
                iwbShape.DrawingBrush = SolidBrushData.GetSolidBrush(iwbShape_Serializable.DrawingBrush);
            }
            if (iwbShape_Serializable.ListGP != null)
            {
                List<GraphicsPath> list_GPD = new List<GraphicsPath>();
                for (int i = 0; i < iwbShape_Serializable.ListGP.Count; i++)
                {
                    list_GPD.Add(GraphicsPathData.GetGraphicsPath(iwbShape_Serializable.ListGP[i]));
                }
                iwbShape.ListGP = list_GPD;
            }
            return iwbShape;
        }
    }


    /// <summary>
    /// Holds a path as its points, one type byte per point and the fill mode, which is all the
    /// GraphicsPath constructor needs to rebuild the same figures. The arrays are read once, so
    /// this is a snapshot that later edits to the source path do not change.
    /// </summary>
    [System.Serializable]
    public class GraphicsPathData
    {
        byte[] types;
        PointF[] points;
        System.Drawing.Drawing2D.FillMode fillMode;

        public GraphicsPathData(System.Drawing.Drawing2D.GraphicsPath gp)
        {
            types = gp.PathTypes;
            points = gp.PathPoints;
            fillMode = gp.FillMode;
        }
        /// <summary>
        /// points and types must have equal length or the constructor throws. Both come from the
        /// same path, so they match.
        /// </summary>
        public static System.Drawing.Drawing2D.GraphicsPath GetGraphicsPath(GraphicsPathData gpd)
        {
            return new System.Drawing.Drawing2D.GraphicsPath(gpd.points, gpd.types, gpd.fillMode);
        }

    }
    /// <summary>
    /// Keeps only colour, width and alignment. Dash style and other pen settings are not stored.
    /// </summary>
    [System.Serializable]
    public class PenData
    {
        System.Drawing.Color m_color;
        float m_width;
        System.Drawing.Drawing2D.PenAlignment m_pen_aligmnment;
        public PenData(System.Drawing.Pen pen)
        {
            m_color = pen.Color;
            m_width = pen.Width;
            m_pen_aligmnment = pen.Alignment;
        }
        public static System.Drawing.Pen GetPen(PenData p)
        {
            Pen tempPen = new System.Drawing.Pen(p.m_color, p.m_width);
            tempPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            tempPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
            tempPen.Alignment = p.m_pen_aligmnment;
            return tempPen;
        }
    }
    /// <summary>
    /// Only the colour is kept, so the rebuilt brush is always a plain SolidBrush.
    /// </summary>
    [System.Serializable]
    public class SolidBrushData
    {
        System.Drawing.Color m_color;
        public SolidBrushData(System.Drawing.SolidBrush solidBrush)
        {
            m_color = solidBrush.Color;
        }
        public static System.Drawing.SolidBrush GetSolidBrush(SolidBrushData sbd)
        {
            return new System.Drawing.SolidBrush(sbd.m_color);
        }
    }
}
