/*
 * The layers and whiteboard pages that the drawings belong to. Each IWBBackground has a number,
 * BkgndNum, which is also its key in IWBGraphicsList: 0 is the desktop layer, 1 the mouse layer,
 * 2 the camera layer and 3 on are whiteboard pages, numbered in the order they were added and
 * never reused. IWBBackgroundList keeps the pages in their shown order and which background is
 * current; a whiteboard page stays current for its mode while the user is on another layer.
 */
using System.Collections.Generic;
using System.Drawing;

namespace iwb
{
    public class IWBBackground
    {
        private int _bkgndNum;
        public int BkgndNum
        {
            get { return _bkgndNum; }
        }
        private BACKGROUND_MODE _mode;
        public BACKGROUND_MODE Mode
        {
            get { return _mode; }
        }
        private Bitmap _thumbnail;
        /// <summary>
        /// The page as last drawn. Both get and set copy the bitmap: the setter is handed the live
        /// drawing, and callers dispose what the getter gives them.
        /// </summary>
        public Bitmap Thumbnail
        {
            get { return _thumbnail == null ? null : new Bitmap(_thumbnail); }
            set { _thumbnail = value == null ? null : new Bitmap(value); }
        }
        private Bitmap _bkgndBitmap = null;
        /// <summary>
        /// The page's background picture; null shows the plain white board.
        /// </summary>
        public Bitmap BkgndBitmap
        {
            get { return _bkgndBitmap; }
        }
        public IWBBackground(int bkgndNum, BACKGROUND_MODE mode)
        {
            _bkgndNum = bkgndNum;
            _mode = mode;
        }
    }

    internal class IWBBackgroundList
    {
        /// <summary>
        /// Every background ever made, indexed by BkgndNum; removed pages stay here so that the
        /// numbers of the others do not move.
        /// </summary>
        public List<IWBBackground> _list = new List<IWBBackground>();
        private List<IWBBackground> _wbList = new List<IWBBackground>();
        private IWBBackground _curBkgnd;
        private IWBBackground _curWhiteBoard;
        public IWBBackground CurrentBkgnd
        {
            get { return _curBkgnd; }
        }
        public int DesktopKeyNumber
        {
            get { return (int)BACKGROUND_MODE.DESKTOP; }
        }
        /// <summary>
        /// Starts on the desktop layer with one whiteboard page.
        /// </summary>
        public IWBBackgroundList()
        {
            _list.Add(new IWBBackground(0, BACKGROUND_MODE.DESKTOP));
            _list.Add(new IWBBackground(1, BACKGROUND_MODE.MOUSE));
            _list.Add(new IWBBackground(2, BACKGROUND_MODE.P2V));
            _curBkgnd = _list[0];
            AddWhiteBoard(false);
            _curWhiteBoard = _wbList[0];
        }
        /// <summary>
        /// WHITEBOARD goes back to the page that was current last.
        /// </summary>
        public void SetCurrentBkgnd(BACKGROUND_MODE mode)
        {
            _curBkgnd = mode == BACKGROUND_MODE.WHITEBOARD ? _curWhiteBoard : _list[(int)mode];
        }
        public int GetWhiteBoardCount()
        {
            return _wbList.Count;
        }
        /// <summary>
        /// Appends a new blank page after the last one; with setCurrent it becomes the current page.
        /// </summary>
        public void AddWhiteBoard(bool setCurrent)
        {
            IWBBackground page = new IWBBackground(_list.Count, BACKGROUND_MODE.WHITEBOARD);
            _list.Add(page);
            _wbList.Add(page);
            if (setCurrent)
            {
                _curWhiteBoard = page;
                _curBkgnd = page;
            }
        }
        /// <summary>
        /// Removes the current page and moves to the one before it, or to the new first page. The
        /// last page is never left empty: it is replaced by a new blank page.
        /// </summary>
        public void RemoveWhiteboard()
        {
            int index = _wbList.IndexOf(_curWhiteBoard);
            if (_wbList.Count == 1)
            {
                AddWhiteBoard(false);
            }
            _wbList.RemoveAt(index);
            _curWhiteBoard = _wbList[index > 0 ? index - 1 : 0];
            _curBkgnd = _curWhiteBoard;
        }
        public List<IWBBackground> GetWhiteBoradList()
        {
            return new List<IWBBackground>(_wbList);
        }
        /// <summary>
        /// Copies of the pages, with their own thumbnails, for the page selector to keep.
        /// </summary>
        public List<IWBBackground> GetDeepCopyWhiteBoradList()
        {
            List<IWBBackground> copy = new List<IWBBackground>();
            foreach (IWBBackground page in _wbList)
            {
                IWBBackground pageCopy = new IWBBackground(page.BkgndNum, page.Mode);
                pageCopy.Thumbnail = page.Thumbnail;
                copy.Add(pageCopy);
            }
            return copy;
        }
        /// <summary>
        /// Makes the page with the same BkgndNum as iwbBkgnd (which may be a copy) current and
        /// returns its one-based page number.
        /// </summary>
        public int wbPageByIWBBkgnd(IWBBackground iwbBkgnd)
        {
            _curWhiteBoard = _list[iwbBkgnd.BkgndNum];
            _curBkgnd = _curWhiteBoard;
            return _wbList.IndexOf(_curWhiteBoard) + 1;
        }
    }
}
