/*
 * Holds undo and redo records. Each UndoRedo carries either a shape with its action, or a pasted
 * control with the IMAGE action, and the unused slot is null. UndoRedoList keeps two lists of
 * these records.
 */
using System.Collections.Generic;

namespace iwb
{
    class UndoRedo
    {
        private IWBShape _iwbShape;
        public IWBShape DrawingShape
        {
            get
            {
                return _iwbShape;
            }
        }

        private UndoRedoAction _action;
        public UndoRedoAction MyAction
        {
            get
            {
                return _action;
            }
        }

        private UCPasteTemp _ucPastTmp;
        public UCPasteTemp CtrlPaste
        {
            get
            {
                return _ucPastTmp;
            }
        }

        public UndoRedo(IWBShape shape, UndoRedoAction action)
        {
            _iwbShape = shape;
            _action = action;
            _ucPastTmp = null;
        }

        /// <summary>
        /// A pasted-control record always has the IMAGE action and a null shape.
        /// </summary>
        public UndoRedo(UCPasteTemp ucPastTmp)
        {
            _ucPastTmp = ucPastTmp;
            _iwbShape = null;
            _action = UndoRedoAction.IMAGE;
        }
    }
}

namespace iwb
{
    class UndoRedoList
    {
        private List<UndoRedo> _undoList = new List<UndoRedo>();
        public List<UndoRedo> Undo
        {
            get
            {
                return _undoList;
            }
        }

        private List<UndoRedo> _redoList = new List<UndoRedo>();
        public List<UndoRedo> Redo
        {
            get
            {
                return _redoList;
            }
        }

        /// <summary>
        /// A new list starts with one undo record and an empty redo list.
        /// </summary>
        public UndoRedoList(UndoRedo undo)
        {
            _undoList.Add(undo);
        }
    }
}
