/*
 * Enumerations for export format, measurement tool, main menu placement, pen kind, screen capture
 * mode and selection tool.
 */
namespace iwb
{
    public enum ExportAsFileType
    {
        JPG,
        PDF,
        IWA
    }

    public enum MEASUREMENTTOOL_MODE
    {
        NONE,
        RULER,
        PROTRACTOR,
        COMPASSES
    }

    public enum MainMenuPosition
    {
        MainMenu_Left,
        MainMenu_Right,
        MainMenu_NotShown
    }

    /// <summary>
    /// The values are distinct bits, so they can be combined: PEN_TYPE_PEN |
    /// PEN_TYPE_TRANSLUCENT_COLOR is 0x11. Without [Flags], ToString of such a combination prints
    /// the number.
    /// </summary>
    public enum PEN_TYPE
    {
        PEN_TYPE_PEN = 0x01,
        PEN_TYPE_FOUNTAIN = 0x02,
        PEN_TYPE_SPEED_SIZED = 0x04,           //     手寫筆畫瞬間結束的話，筆畫粗細會反應在軌跡初始切入
        PEN_TYPE_DISAPPEAR = 0x08,        //     消失筆
        PEN_TYPE_TRANSLUCENT_COLOR = 0x10,
    }

    public enum SCREENCAPTURE_MODE
    {
        NONE,
        SCREENCAPTURE_FULL,
        SCREENCAPTURE_PARTIAL
    }

    public enum SELECT_REGION_STYLE_TYPE
    {
        LASSO_TOOL_TYPE,
        CAPTURE_TOOL_TYPE,
        PASTE_TOOL_TYPE
    }
}
