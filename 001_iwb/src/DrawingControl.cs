/*
 * Holds the records for a drawing surface. IWBShape captures one finished item and how it must be
 * painted, IWBBrush keeps one tool's colour, width and handwriting flag, and IWBBrushList owns the
 * fixed set of tools built from a Setting object. The brush list picks the active tool by casting
 * a BRUSH_MODE to a list index, so its insertion order must match that enum's integer values. A
 * shape cannot be changed after it is built. Which of its fields are set depends on the
 * constructor, and its PAINT_MODE tells a painter which of them to use.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Configuration;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using iwb.IWBComponent;
namespace iwb
{
    /// <summary>
    /// One drawn item: a single-path shape carries DrawingPath, a multi-path shape carries ListGP,
    /// and an image carries a bitmap and its location. Members a constructor does not use stay
    /// null, empty or at their defaults.
    /// </summary>
    internal class IWBShape
    {
        private DRAWING_MODE _dMode;
        public DRAWING_MODE DrawingMode
        {
            get { return _dMode; }
        }
        private GraphicsPath _gPath;
        public GraphicsPath DrawingPath
        {
            get { return _gPath; }
        }
        private PAINT_MODE _pMode;
        public PAINT_MODE PaintMode
        {
            get { return _pMode; }
        }
        private Pen _pen;
        public Pen DrawingPen
        {
            get { return _pen; }
        }
        private SolidBrush _brush;
        public SolidBrush DrawingBrush
        {
            get { return _brush; }
        }


        private Bitmap _bitmap;
        public Bitmap DrawingImage
        {
            get { return _bitmap; }
        }

        private Point _imgLocation = new Point();
        public Point ImgLocation
        {
            get { return _imgLocation; }
        }

        /// <summary>
        /// Starts as an empty list, so shapes built from one path or from an image still return a
        /// non-null ListGP.
        /// </summary>
        private List<GraphicsPath> _listGP = new List<GraphicsPath>();
        public List<GraphicsPath> ListGP
        {
            get { return _listGP; }
        }


        private DRAW_SIZE_TYPE _draw_size_type;
        public DRAW_SIZE_TYPE Draw_size_type
        {
            get { return _draw_size_type; }
        }
        /// <summary>
        /// Outline shape: LINE paint mode, with a pen and no brush.
        /// </summary>
        public IWBShape(GraphicsPath gPath, DRAWING_MODE mode, Pen pen)
        {
            _dMode = mode;
            _gPath = gPath;
            _pMode = PAINT_MODE.LINE;
            _pen = pen;
            _brush = null;
        }
        /// <summary>
        /// Filled shape: FILL paint mode, with a brush and no pen.
        /// </summary>
        public IWBShape(GraphicsPath gPath, DRAWING_MODE mode, SolidBrush brush)
        {
            _dMode = mode;
            _gPath = gPath;
            _pMode = PAINT_MODE.FILL;
            _brush = brush;
            _pen = null;
        }
        public IWBShape(Bitmap bitmap, Point point)
        {
            _pMode = PAINT_MODE.IMAGE;
            _dMode = DRAWING_MODE.IMAGE;
            _pen = null;
            _brush = null;
            _gPath = null;
            _imgLocation = point;
            _bitmap = bitmap;
        }
        /// <summary>
        /// Multi-path shape painted as FILL. The brush is a new SolidBrush made from the pen's
        /// colour at this moment, so later changes to the pen's colour do not reach it.
        /// </summary>
        public IWBShape(List<GraphicsPath> listGP, DRAWING_MODE mode, Pen pen)
        {
            _dMode = mode;
            _listGP = listGP;
            _pMode = PAINT_MODE.FILL;
            _pen = pen;
            _brush = new SolidBrush(pen.Color);
        }
        /// <summary>
        /// Same as the constructor above, but also records a DRAW_SIZE_TYPE, which the other
        /// constructors leave at its default.
        /// </summary>
        public IWBShape(List<GraphicsPath> listGP, DRAWING_MODE mode, Pen pen, DRAW_SIZE_TYPE draw_size_type)
        {
            _dMode = mode;
            _listGP = listGP;
            _pMode = PAINT_MODE.FILL;
            _pen = pen;
            _brush = new SolidBrush(pen.Color);
            _draw_size_type = draw_size_type;
        }
    }
    public class IWBBrush
    {
        private BRUSH_MODE _mode;
        public BRUSH_MODE BrushMode
        {
            get { return _mode; }
        }
        private Color _color;
        public Color BrushColor
        {
            get { return _color; }
            set { _color = value; }
        }
        private int _width;
        public int BrushWidth
        {
            get { return _width; }
            set { _width = value; }
        }
        private bool _handWritingStyle;
        public bool BrushHandWritingStyle
        {
            get { return _handWritingStyle; }
            set { _handWritingStyle = value; }
        }
        public IWBBrush(BRUSH_MODE mode, Color color, int width, bool handWriteStyle)
        {
            _mode = mode;
            _color = color;
            _width = width;
            _handWritingStyle = handWriteStyle;
        }
        /// <summary>
        /// Leaves the handwriting flag false.
        /// </summary>
        public IWBBrush(BRUSH_MODE mode, Color color, int width)
        {
            _mode = mode;
            _color = color;
            _width = width;
        }
    }
    internal class IWBBrushList
    {
        private List<IWBBrush> _list = new List<IWBBrush>();
        private IWBBrush _curBrush;
        public IWBBrush CurrentBrush
        {
            get { return _curBrush; }
        }
        /// <summary>
        /// Builds four brushes, in the order ERASE, COLOR1, COLOR2, SHAPE, from the matching
        /// Setting entries; the shape brush gets no handwriting flag. COLOR1, at index 1, is
        /// current at start.
        /// </summary>
        public IWBBrushList(Setting setting)
        {
            _list.Add(new IWBBrush(BRUSH_MODE.ERASE, setting.eraser_transparent.Color, setting.eraser_transparent.PenWidth, setting.eraser_transparent.HandWritingStyle));
            _list.Add(new IWBBrush(BRUSH_MODE.COLOR1, setting.color1.Color, setting.color1.PenWidth, setting.color1.HandWritingStyle));
            _list.Add(new IWBBrush(BRUSH_MODE.COLOR2, setting.color2.Color, setting.color2.PenWidth, setting.color2.HandWritingStyle));
            _list.Add(new IWBBrush(BRUSH_MODE.SHAPE, setting.shape.Color, setting.shape.PenWidth));
            _curBrush = _list[1];
        }
        /// <summary>
        /// Uses the enum value as a list index, so a mode whose integer value falls outside 0 to 3
        /// throws ArgumentOutOfRangeException. It returns the list's own instance, so edits to its
        /// colour or width stay for later selections.
        /// </summary>
        public IWBBrush SetCurrentBrush(BRUSH_MODE bMode)
        {
            _curBrush = _list[(int)bMode];
            return _curBrush;
        }
    }
}
