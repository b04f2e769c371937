/*
 * Keeps undo and redo history for each canvas page, keyed by page number, together with the page's
 * labels and a parallel stack of pasted-image controls. AddItem pushes each history item onto the
 * page's Undo list. For IMAGE items it also pushes the item's control onto the paste stack, and
 * for CLEARALL items it pushes a null marker. Undo2Redo and Redo2Undo move an entry across both
 * pairs of lists at once, so the paste stacks stay in step with the IMAGE and CLEARALL history
 * entries. GetShapeList and GetPasteTempList read back only as far as the latest clear-all, so
 * they return what is currently on the page.
 */
using System;
using System.Collections.Generic;

namespace iwb
{
    class IWBGraphicsList
    {
        private Dictionary<int, UndoRedoList> _listUndoRedo;
        private Dictionary<int, List<System.Windows.Forms.Label>> _listLabel;
        /// <summary>
        /// Null entries mark clear-all points; every other entry belongs to an IMAGE history item,
        /// in the same order.
        /// </summary>
        private Dictionary<int, List<UCPasteTemp>> _listPasteTempUndo;
        private Dictionary<int, List<UCPasteTemp>> _listPasteTempRedo;
        public IWBGraphicsList()
        {
            _listUndoRedo = new Dictionary<int, UndoRedoList>();
            _listLabel = new Dictionary<int, List<System.Windows.Forms.Label>>();
            _listPasteTempUndo = new Dictionary<int, List<UCPasteTemp>>();
            _listPasteTempRedo = new Dictionary<int, List<UCPasteTemp>>();
        }
        public void AddItem(int key, UndoRedo item)
        {
            if (_listUndoRedo.ContainsKey(key))
            {
                _listUndoRedo[key].Undo.Add(item);
            }
            else
            {
                // A page's first item goes through the UndoRedoList constructor instead of
                // Undo.Add.
                _listUndoRedo.Add(key, new UndoRedoList(item));
            }
            if (item.MyAction == UndoRedoAction.IMAGE)
            {
                AddCtrlPasteTemp(key, item.CtrlPaste);
            }
            if (item.MyAction == UndoRedoAction.CLEARALL)
            {
                // The null marker is where GetPasteTempList stops reading back.
                AddCtrlPasteTemp(key, null);
            }
        }
        public void AddLabel(int key, System.Windows.Forms.Label label)
        {
            if (_listLabel.ContainsKey(key))
            {
                _listLabel[key].Add(label);
            }
            else
            {
                List<System.Windows.Forms.Label> labels = new List<System.Windows.Forms.Label>();
                labels.Add(label);
                _listLabel.Add(key, labels);
            }
        }
        public void EditLabel(int key, System.Windows.Forms.Label label)
        {
            if (_listLabel.ContainsKey(key))
            {
                for (int i = 0; i < _listLabel[key].Count; i++)
                {
                    if (_listLabel[key][i].Equals(label))
                    {
                        _listLabel[key][i] = label;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Empties the page's Redo list and returns the IMAGE controls it held, in redo order; an
        /// unknown page gives an empty list. It leaves _listPasteTempRedo untouched, and Redo2Undo
        /// pairs each IMAGE or CLEARALL redo item with the top of that list, so
        /// ClearCltrPasteTempRedoList has to be called along with it.
        /// </summary>
        public List<UCPasteTemp> ClearRedo(int key)
        {
            List<UCPasteTemp> l = new List<UCPasteTemp>();

            if (_listUndoRedo.ContainsKey(key))
            {
                List<UndoRedo> redoList = _listUndoRedo[key].Redo;
                for (int i = 0; i < redoList.Count; i++)
                {
                    if (redoList[i].MyAction == UndoRedoAction.IMAGE)
                    {
                        l.Add(redoList[i].CtrlPaste);
                    }
                }
                _listUndoRedo[key].Redo.Clear();
            }
            return l;
        }
        /// <summary>
        /// Undo List转移到Redo List中
        /// </summary>
        /// <param name="key">当前画布页面</param>
        /// <returns>转移的UndoRedo项</returns>
        public UndoRedo Undo2Redo(int key)
        {
            // Precondition: the page exists and its Undo list is not empty, otherwise the indexing
            // throws; check GetUndoCount first.
            int index = _listUndoRedo[key].Undo.Count - 1;
            UndoRedo item = _listUndoRedo[key].Undo[index];
            _listUndoRedo[key].Undo.RemoveAt(index);
            _listUndoRedo[key].Redo.Add(item);
            if (item.MyAction == UndoRedoAction.IMAGE || item.MyAction == UndoRedoAction.CLEARALL)
            {
                // The top of the paste stack belongs to this item because AddItem pushed one entry
                // for each IMAGE or CLEARALL item; for CLEARALL that entry is the null marker,
                // which moves as well.
                index = _listPasteTempUndo[key].Count - 1;
                UCPasteTemp ucPaste = _listPasteTempUndo[key][index];
                if (_listPasteTempRedo.ContainsKey(key))
                {
                    _listPasteTempRedo[key].Add(ucPaste);
                }
                else
                {
                    List<UCPasteTemp> pl = new List<UCPasteTemp>();
                    pl.Add(ucPaste);
                    _listPasteTempRedo.Add(key, pl);
                }
                _listPasteTempUndo[key].RemoveAt(index);
            }
            return item;
        }
        /// <summary>
        /// Redo List转移到Undo List中
        /// </summary>
        /// <param name="key">当前画布页面</param>
        /// <returns>转移的UndoRedo项，Redo不可用返回null</returns>
        public UndoRedo Redo2Undo(int key)
        {
            // An empty Redo list returns null, but an unknown page still throws
            // KeyNotFoundException.
            if (_listUndoRedo[key].Redo.Count > 0)
            {
                int index = _listUndoRedo[key].Redo.Count - 1;
                UndoRedo item = _listUndoRedo[key].Redo[index];
                _listUndoRedo[key].Redo.RemoveAt(index);
                _listUndoRedo[key].Undo.Add(item);
                if (item.MyAction == UndoRedoAction.IMAGE || item.MyAction == UndoRedoAction.CLEARALL)
                {
                    index = _listPasteTempRedo[key].Count - 1;
                    UCPasteTemp ucPaste = _listPasteTempRedo[key][index];
                    _listPasteTempRedo[key].RemoveAt(index);
                    // The page's undo paste list exists here, since this entry reached Redo
                    // through Undo2Redo on the same page.
                    _listPasteTempUndo[key].Add(ucPaste);
                }
                return item;
            }
            return null;

        }
        /// <summary>
        /// 获得Undo List中绘图项目
        /// </summary>
        /// <param name="key">当前画布页面</param>
        /// <returns>绘图项目列表</returns>
        public List<UndoRedo> GetShapeList(int key)
        {
            // Walks Undo from the newest item back to the latest CLEARALL, leaving that marker
            // out, then reverses the result so items come oldest first. Example: [A, CLEARALL, B,
            // C] gives [B, C].
            List<UndoRedo> l = new List<UndoRedo>();
            if (_listUndoRedo.ContainsKey(key))
            {
                List<UndoRedo> undoList = _listUndoRedo[key].Undo;
                for (int i = undoList.Count - 1; i >= 0; i--)
                {
                    if (undoList[i].MyAction == UndoRedoAction.CLEARALL)
                    {
                        break;
                    }
                    l.Add(undoList[i]);
                }
            }
            l.Reverse();
            return l;
        }
        /// <summary>
        /// 获得Undo List列表长度
        /// </summary>
        /// <param name="key">当前画布页面</param>
        /// <returns></returns>
        public int GetUndoCount(int key)
        {
            if (_listUndoRedo.ContainsKey(key))
            {
                return _listUndoRedo[key].Undo.Count;
            }
            return 0;
        }
        /// <summary>
        /// 获得Redo List列表长度
        /// </summary>
        /// <param name="key">当前画布页面</param>
        /// <returns></returns>
        public int GetRedoCount(int key)
        {
            if (_listUndoRedo.ContainsKey(key))
            {
                return _listUndoRedo[key].Redo.Count;
            }
            return 0;
        }
        /// <summary>
        /// 获得页面Label列表
        /// </summary>
        /// <param name="key">当前画布页面</param>
        /// <returns></returns>
        public List<System.Windows.Forms.Label> GetLabelList(int key)
        {
            if (_listLabel.ContainsKey(key))
            {
                // Returns the stored list itself, so changes made by the caller change the page's
                // labels; an unknown page gets a new empty list that is not stored.
                return _listLabel[key];
            }
            return new List<System.Windows.Forms.Label>();
        }
        /// <summary>
        /// 清空页面Label列表
        /// </summary>
        /// <param name="key">当前画布页面</param>
        public void ClearLabelList(int key)
        {
            if (_listLabel.ContainsKey(key))
            {
                _listLabel[key].Clear();
            }
        }

        /// <summary>
        /// 获取页面存在的PasteTemp列表
        /// </summary>
        /// <param name="key">当前画布页面</param>
        /// <returns></returns>
        public List<UCPasteTemp> GetPasteTempList(int key, bool isCallFromClearAll)
        {
            // Collects the page's pasted controls back to the latest null marker, oldest first.
            // When isCallFromClearAll is true and the newest entry is the null just pushed by a
            // clear-all, that entry is skipped, so the controls being cleared are returned.
            // Example: [A, null, B, null] gives [] normally but [B] from a clear-all; [A, null, B,
            // C] gives [B, C] either way.
            List<UCPasteTemp> l = new List<UCPasteTemp>();
            if (_listPasteTempUndo.ContainsKey(key))
            {
                for (int i = _listPasteTempUndo[key].Count - 1; i >= 0; i--)
                {
                    if (_listPasteTempUndo[key][i] == null&&isCallFromClearAll)
                    {
                        if(i==(_listPasteTempUndo[key].Count-1))
                        continue;
                    }
                    if (_listPasteTempUndo[key][i] == null)
                    {
                        break;
                    }
                    l.Add(_listPasteTempUndo[key][i]);
                }
            }
            l.Reverse();
            return l;
        }
        private void AddCtrlPasteTemp(int key, UCPasteTemp item)
        {
            if (_listPasteTempUndo.ContainsKey(key))
            {
                _listPasteTempUndo[key].Add(item);
            }
            else
            {
                List<UCPasteTemp> ctrlPt = new List<UCPasteTemp>();
                ctrlPt.Add(item);
                _listPasteTempUndo.Add(key, ctrlPt);
            }
        }

        public List<UCPasteTemp> ClearCltrPasteTempRedoList(int key)
        {
            List<UCPasteTemp> l = new List<UCPasteTemp>();
            if (_listPasteTempRedo.ContainsKey(key))
            {
                // Copies the list before clearing it, so the returned controls survive the Clear;
                // the copy can hold nulls from CLEARALL entries.
                l = new List<UCPasteTemp>(_listPasteTempRedo[key]);
                _listPasteTempRedo[key].Clear();
            }
            return l;
        }
    }
}
