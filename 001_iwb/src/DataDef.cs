/*
 * Declares the enums that the annotator shares for menu buttons, drawing, brush, cursor and
 * background modes, camera kinds, undo actions and export choices, along with the scrollbar
 * contract and its change event.
 */
namespace iwb
{
	//퀵자석 메인 메뉴 항목
	public enum MainMenuButton { Undo, Redo, SelectPart, SelectAll, Text, Keyboard, Hide, Presenter, Recorder, PhotoViewer, ClearAll , Setting};
	//자석효과보드 움직임 메뉴 항목
	public enum WebcamMenuCtrl { FlipX, FlipY, Resulotion, Zoom, Exposure };

	public enum CopyItem { WhiteBoard, Desktop } // 복사하는 화면. WebCam, Desktop으로 확장 가능	

	public enum DRAW_SIZE_TYPE { NONE, STROKE, ERASER_AUTOSIZE }
	public enum BACKGROUND_MODE { DESKTOP, MOUSE, P2V, WHITEBOARD } // 핸드 무빙중, 판서면 포커스
	public enum BRUSH_MODE { ERASE, COLOR1, COLOR2, SHAPE }
	public enum PAINT_MODE { LINE, FILL, IMAGE }; //선, 면 그리기모드
	public enum CURSOR_STATUS { DEFAULT, DRAWING, SELECT, DRAG, HAND, ERASER, SHAPE};
	/// <summary>
	/// The declaration order fixes each value's integer, so inserting a value shifts every one
	/// after it.
	/// </summary>
	public enum DRAWING_MODE { POINT, PEN, LINE, CIRCLE, FILL_CIRCLE, RECTANGLE, 
		FILL_RECTANGLE, TRIANGLE, FILL_TRIANGLE, ERASE, TEXT, SELECT, LASSO_SELECT,
		LASSO_SELECT_FINISH_TO_MOVE, IMAGE, DRAG, SPOTLIGHT, SCREENSHADE};//그리기,선택,잡기,편집 모드 등등
	public enum ExportType { Current, All, All2PDF }
	public enum FormMaskType { LASSO_MASK, SELECT_MASK }
	public enum DORMETRO_DOCCAM { NONE, P2V, ZIGGI, ZIGGI_HD, OTHERS	};//도큐 캠 종류
	
	public enum UndoRedoAction { DRAW, CLEARALL, IMAGE};
	public enum WBModeButton { Left, Right, Add, Remove, Photo, Export, Selector, HandMove, Zoom } 

	public enum SCREENSHADE_MODE { NONE, SCREEN_SHADE, SPOTLIGHT}
	/// <summary>
	/// UCSelectScreen passes DOWN and UP with each press and release of a handle or the frame.
	/// </summary>
	public enum MouseAction { DOWN, MOVE, UP}
}
namespace iwb.IWBComponent
{
	//배경화면 배치 방향
	public enum BkgndLayout {LEFT, RIGHT, TOP, BOTTOM, ALL};
		
	/// <summary>
	/// Raised with the scrollbar itself and the value it now holds.
	/// </summary>
	public delegate void ScrollValueChangedDelegate(ICustomScrollbar sender, int newValue);

	public enum MyButtonState
	{
		Normal, Pressed, Hover
	}

	/// <summary>
	/// ValueChanged reports changes to Value.
	/// </summary>
	public interface ICustomScrollbar
	{
		event ScrollValueChangedDelegate ValueChanged;
		
		int LargeChange {
			get;
			set;
		}
		int SmallChange	{
			get;
			set;
		}
		int Maximum	{
			get;
			set;
		}
		int Minimum	{
			get;
			set;
		}
		int Value {
			get;
			set;
		}
	}
}
