/*
 * Drives the whiteboard through the App harness as a user would: menu buttons are pressed, panel
 * controls found by name are clicked, strokes are dragged across the board, and results are read
 * back as pixels of the board's "myImage" bitmap. After each App is disposed, a fresh Setting is
 * loaded to check which pen, shape and eraser choices were written to the settings file. Each test
 * instance restores that file on Dispose. The last group of facts exercises IWBGraphicsList, the
 * per-page undo history, on its own without a window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using iwb;
using iwb.IWBComponent;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit runs the classes of one collection one after another, so these tests never share the
    /// desktop, the settings file or the registry with another "desktop" test running at the same
    /// time.
    /// </summary>
    [Collection("desktop")]
    public class DrawingTests : IDisposable
    {
        static readonly string SettingsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DORMETRO", "IS-01", "Annotator.config");
        /// <summary>
        /// The settings file's whole text, read after a Setting is constructed; xUnit builds a new
        /// instance per test and calls Dispose after it, so choices a test saves do not carry into
        /// the next test.
        /// </summary>
        readonly string settings;

        /// <summary>The settings file as it was before the test, put back after it.</summary>
        public DrawingTests() { new Setting(); settings = File.ReadAllText(SettingsFile); }

        public void Dispose() { File.WriteAllText(SettingsFile, settings); }

        /// <summary>
        /// FromArgb with three values gives alpha 255, so Blue is opaque; TransparentRed has alpha
        /// 128, and the pixel checks compare ToArgb, which includes alpha.
        /// </summary>
        static readonly Color Blue = Color.FromArgb(0, 102, 255), TransparentRed = Color.FromArgb(128, 255, 0, 0);

        [Fact]
        public void PensDrawStrokesInTheirColourAndWidthAndAreSaved()
        {
            using (var app = new App())
            {
                // A right-button mouse up reaches the board's handler before any pen is chosen;
                // the test only needs it not to throw.
                app.Call("WhiteBoard_MouseUp", app.Board, new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0)); // before any pen
                // Pen 1 in blue at width 9; Line(100, 3) then draws through (100,100), (200,100)
                // and (300,100).
                UCColor panel = StartDrawing(app, "rbColor1", "btnSBlue", 9);
                Assert.True(panel.Visible);
                app.Drag(Line(100, 3));
                Choose(app, "rbColor2");
                Assert.True(panel.Visible);
                App.Click(Part(panel, "btnTRed"));
                Width(panel, 3);
                app.Drag(Line(200, 3));
                // A width-9 stroke reaches about 4 pixels each side of its line, so (200,104) is
                // still blue, while the width-3 red stroke leaves (200,204) with alpha 0; the red
                // pixel keeps its alpha 128 rather than being blended.
                Assert.Equal(Blue.ToArgb(), Pixel(app, 200, 100).ToArgb());
                Assert.Equal(Blue.ToArgb(), Pixel(app, 200, 104).ToArgb());
                Assert.Equal(TransparentRed.ToArgb(), Pixel(app, 200, 200).ToArgb());
                Assert.Equal(0, Pixel(app, 200, 204).A);
            }
            Setting saved = new Setting();
            Assert.Equal(Blue.ToArgb(), saved.color1.Color.ToArgb());
            Assert.Equal(9, saved.color1.PenWidth);
            Assert.Equal(TransparentRed.ToArgb(), saved.color2.Color.ToArgb());
            Assert.Equal(3, saved.color2.PenWidth);
        }

        [Fact]
        public void ACustomSlotTakesTheColourPickedForItAndPaintsWithIt()
        {
            Color picked, second;
            using (var app = new App())
            {
                UCColor panel = StartDrawing(app, "rbColor1", "btnSBlack", 5);
                Control slot1 = Part(panel, "ucColorPickBtn1"), slot2 = Part(panel, "ucColorPickBtn2");
                var picker = app.Field<UCColorPicker>("ucColorPickerDia");
                App.Click(Part(slot1, "btnPicker"));
                Assert.True(picker.Visible);
                // The fourth of the picker's custom-colour buttons; its back colour is what the
                // slot should take.
                Button swatch = ((IWBButton[])App.Get(picker, "btn_custom_color"))[3];
                picked = swatch.BackColor;
                App.Click(swatch);
                Assert.False(picker.Visible);
                Assert.Equal(picked, slot1.BackColor);
                app.Drag(Line(100, 3));
                second = slot2.BackColor;
                Press(app, "rbColor1");
                App.Click(Part(slot2, "btnColor"));
                app.Drag(Line(200, 3));
                Assert.Equal(picked.ToArgb(), Pixel(app, 200, 100).ToArgb());
                Assert.Equal(second.ToArgb(), Pixel(app, 200, 200).ToArgb());
            }
            Setting saved = new Setting();
            // custom_color1 keeps the picked colour, while color1 holds the second slot's colour,
            // the one pen 1 was given last.
            Assert.Equal(picked.ToArgb(), saved.custom_color1.Color.ToArgb());
            Assert.Equal(second.ToArgb(), saved.color1.Color.ToArgb());
        }

        [Fact]
        public void HandWritingStyleThinsAQuickStroke()
        {
            using (var app = new App())
            {
                UCColor panel = StartDrawing(app, "rbColor1", "btnSBlack", 15);
                var style = (CheckBox)Part(panel, "cb_stroke");
                // Unchecked first whatever the saved settings held, so the first stroke is plain.
                if (style.Checked) App.Click(style);
                app.Drag(Line(100, 8));
                Press(app, "rbColor1");
                App.Click(style);
                app.Drag(Line(300, 8));
                // At x = 550 the plain width-15 stroke still covers y = 105, 5 pixels below its
                // line, while the handwriting stroke covers y = 300 but not y = 305, so it is
                // thinner there.
                Assert.Equal(255, Pixel(app, 550, 105).A);
                Assert.Equal(255, Pixel(app, 550, 300).A);
                Assert.Equal(0, Pixel(app, 550, 305).A);
            }
            Assert.True(new Setting().color1.HandWritingStyle);
        }

        [Fact]
        public void ShapesAreDrawnByDraggingAndShownOnTheMenuButton()
        {
            using (var app = new App())
            {
                var menu = app.Field<IWBMainMenu>("iwbMenu");
                UCColor panel = StartDrawing(app, "rbShape", "btnSBlue", 3);
                App.Click(Part(panel, "btnRect"));
                Image icon = ((RadioButton)Part(menu, "rbShape")).Image;
                // The drag runs from (100,100) to (300,200), so the rectangle's edges pass through
                // (200,100) on top and (300,150) on the right, and its inside (200,150) stays
                // empty as it is not filled.
                app.Drag(new Point(100, 100), new Point(200, 150), new Point(300, 200));
                Press(app, "rbShape");
                App.Click(Part(panel, "btnFillOval"));
                App.Click(Part(panel, "btnSRed"));
                // The oval is bounded by (400,100) and (600,300): its centre (500,200) is filled
                // red, and (405,105), inside the bounds' corner but outside the ellipse, stays
                // empty.
                app.Drag(new Point(400, 100), new Point(500, 200), new Point(600, 300));
                Assert.Equal(Blue.ToArgb(), Pixel(app, 200, 100).ToArgb());
                Assert.Equal(Blue.ToArgb(), Pixel(app, 300, 150).ToArgb());
                Assert.Equal(0, Pixel(app, 200, 150).A);
                Assert.Equal(Color.Red.ToArgb(), Pixel(app, 500, 200).ToArgb());
                Assert.Equal(0, Pixel(app, 405, 105).A);
                Assert.Equal(DRAWING_MODE.FILL_CIRCLE, menu.CurShape);
                Assert.NotSame(icon, ((RadioButton)Part(menu, "rbShape")).Image);
            }
            Setting saved = new Setting();
            Assert.Equal(DRAWING_MODE.FILL_CIRCLE, saved.shape.DrawShape);
            Assert.Equal(Color.Red.ToArgb(), saved.shape.Color.ToArgb());
        }

        [Fact]
        public void TheEraserRubsOutDrawnStrokes()
        {
            using (var app = new App())
            {
                StartDrawing(app, "rbColor1", "btnSBlack", 9);
                app.Drag(Line(100, 3));
                app.Drag(Line(200, 3));
                Width(Choose(app, "rbEraser"), 20);
                // A vertical rub at x = 200 crosses both strokes; at width 20 it clears about 10
                // pixels each side, so x = 120 and x = 280 stay drawn.
                app.Drag(new Point(200, 50), new Point(200, 150), new Point(200, 250));
                Assert.Equal(0, Pixel(app, 200, 100).A);
                Assert.Equal(0, Pixel(app, 200, 200).A);
                Assert.Equal(255, Pixel(app, 120, 100).A);
                Assert.Equal(255, Pixel(app, 280, 200).A);
            }
        }

        [Fact]
        public void TheEraserAutoSizeWidensAQuickRub()
        {
            using (var app = new App())
            {
                StartDrawing(app, "rbColor1", "btnSBlack", 9);
                app.Drag(Line(100, 8));
                app.Drag(Line(300, 8));
                UCColor panel = Choose(app, "rbEraser");
                var autoSize = (CheckBox)Part(panel, "cb_autosize");
                Assert.True(autoSize.Visible);
                if (autoSize.Checked) App.Click(autoSize);
                Width(panel, 5);
                // A fixed 5-wide rub 15 pixels below the stroke at y = 100 does not reach it, so
                // (650,100) stays drawn; with auto size on, the same quick rub below y = 300 grows
                // wide enough to clear (650,300).
                app.Drag(Line(115, 8));
                Press(app, "rbEraser");
                App.Click(autoSize);
                app.Drag(Line(315, 8));
                Assert.Equal(255, Pixel(app, 650, 100).A);
                Assert.Equal(0, Pixel(app, 650, 300).A);
            }
            // Auto size is saved in the eraser's HandWritingStyle flag.
            Assert.True(new Setting().eraser_transparent.HandWritingStyle);
        }

        [Fact]
        public void UndoRedoAndClearAllPerLayerWithTheirButtons()
        {
            using (var app = new App())
            {
                var menu = app.Field<IWBMainMenu>("iwbMenu");
                Control undo = Part(menu, "btnUndo"), redo = Part(menu, "btnRedo");
                StartDrawing(app, "rbColor1", "btnSBlack", 9);
                app.Drag(Line(100, 3));
                app.Drag(Line(200, 3));
                Func<int, int> at = y => Pixel(app, 200, y).A;
                Assert.True(undo.Enabled);
                Assert.False(redo.Enabled);
                App.Click(undo);
                Assert.Equal(new[] { 255, 0 }, new[] { at(100), at(200) });
                Assert.True(redo.Enabled);
                App.Click(redo);
                Assert.Equal(new[] { 255, 255 }, new[] { at(100), at(200) });
                Assert.False(redo.Enabled);
                // Clear all empties the layer as one undoable step: undo brings both strokes back,
                // redo clears them again, and the last undo leaves them drawn with the clear-all
                // waiting on the redo side.
                App.Click(Part(menu, "btnClearAll"));
                Assert.Equal(new[] { 0, 0 }, new[] { at(100), at(200) });
                App.Click(undo);
                Assert.Equal(new[] { 255, 255 }, new[] { at(100), at(200) });
                App.Click(redo);
                Assert.Equal(new[] { 0, 0 }, new[] { at(100), at(200) });
                App.Click(undo);

                // chkBkgnd switches to the other layer, whose history is empty, so undo stays
                // disabled until a stroke is drawn there.
                App.Click(Part(menu, "chkBkgnd"));
                Assert.False(undo.Enabled);
                app.Drag(Line(300, 3));
                Assert.True(undo.Enabled);
                App.Click(undo);
                Assert.False(undo.Enabled);
                // Switching back restores the first layer's buttons: undo for its strokes and redo
                // for the undone clear-all; the other layer's undone stroke at y = 300 is not
                // shown.
                App.Click(Part(menu, "chkBkgnd"));
                Assert.True(undo.Enabled);
                Assert.True(redo.Enabled);
                Assert.Equal(new[] { 255, 255, 0 }, new[] { at(100), at(200), at(300) });
                app.Drag(Line(400, 3));
                Assert.False(redo.Enabled);
            }
        }

        // ---- the undo history behind the buttons ----

        [Fact]
        public void EachPageKeepsItsOwnUndoAndRedo()
        {
            var list = new IWBGraphicsList();
            UndoRedo a = Drawn(), b = Drawn(), c = Drawn();
            list.AddItem(0, a);
            list.AddItem(0, b);
            list.AddItem(3, c);
            // Undo2Redo moves page 0's latest entry, b, to its redo side and returns it, leaving
            // counts 1 and 1 on page 0 and 1 and 0 on page 3.
            Assert.Same(b, list.Undo2Redo(0));
            Assert.Equal(new[] { 1, 1, 1, 0 }, new[] { list.GetUndoCount(0), list.GetRedoCount(0), list.GetUndoCount(3), list.GetRedoCount(3) });
            // Redo2Undo on an empty redo side returns null rather than throwing.
            Assert.Null(list.Redo2Undo(3));
            Assert.Same(b, list.Redo2Undo(0));
            Assert.Null(list.Redo2Undo(0));
            Assert.Equal(new[] { a, b }, list.GetShapeList(0));
            list.Undo2Redo(0);
            list.ClearRedo(0);
            Assert.Equal(0, list.GetRedoCount(0));
        }

        [Fact]
        public void AClearAllHidesWhatCameBeforeItUntilItIsUndone()
        {
            var list = new IWBGraphicsList();
            UndoRedo a = Drawn(), b = Drawn();
            list.AddItem(3, a);
            list.AddItem(3, new UndoRedo(null, UndoRedoAction.CLEARALL));
            list.AddItem(3, b);
            // GetShapeList returns only shapes added after the latest CLEARALL; once b is undone
            // the CLEARALL is latest and nothing shows, and undoing it brings a back.
            Assert.Equal(new[] { b }, list.GetShapeList(3));
            list.Undo2Redo(3);
            Assert.Empty(list.GetShapeList(3));
            Assert.Equal(UndoRedoAction.CLEARALL, list.Undo2Redo(3).MyAction);
            Assert.Equal(new[] { a }, list.GetShapeList(3));
        }

        [Fact]
        public void PastedPicturesMoveWithTheirHistoryAndStopAtAClearAll()
        {
            var list = new IWBGraphicsList();
            UCPasteTemp first = new UCPasteTemp(), second = new UCPasteTemp();
            list.AddItem(3, new UndoRedo(first));
            list.AddItem(3, new UndoRedo(null, UndoRedoAction.CLEARALL));
            // With true the list holds the paste made before the CLEARALL; with false, the pastes
            // after it, none yet.
            Assert.Equal(new[] { first }, list.GetPasteTempList(3, true));
            Assert.Empty(list.GetPasteTempList(3, false));
            list.AddItem(3, new UndoRedo(second));
            Assert.Equal(new[] { second }, list.GetPasteTempList(3, false));
            Assert.Same(second, list.Undo2Redo(3).CtrlPaste);
            Assert.Empty(list.GetPasteTempList(3, false));
            list.Redo2Undo(3);
            Assert.Equal(new[] { second }, list.GetPasteTempList(3, false));
            list.Undo2Redo(3);
            // ClearRedo returns the pastes it drops from the redo side, and
            // ClearCltrPasteTempRedoList still returns second afterwards.
            Assert.Equal(new[] { second }, list.ClearRedo(3));
            Assert.Equal(new[] { second }, list.ClearCltrPasteTempRedoList(3));
        }

        [Fact]
        public void UndoOnAPageWithoutHistoryIsAnError()
        {
            var list = new IWBGraphicsList();
            // A page gets its history entry only through AddItem, so undo or redo on an unknown
            // page throws.
            Assert.Throws<KeyNotFoundException>(() => list.Undo2Redo(3));
            Assert.Throws<KeyNotFoundException>(() => list.Redo2Undo(3));
        }

        static UndoRedo Drawn()
        {
            // Each call gives a new DRAW entry around an empty line path, so Same checks can tell
            // entries apart.
            return new UndoRedo(new IWBShape(new System.Drawing.Drawing2D.GraphicsPath(), DRAWING_MODE.LINE, Pens.Black), UndoRedoAction.DRAW);
        }

        /// <summary>Drawing mode, then a tool chosen and its colour panel opened, a colour and a width picked.</summary>
        static UCColor StartDrawing(App app, string tool, string colour, int width)
        {
            Press(app, "rbDraw");
            UCColor panel = Choose(app, tool);
            App.Click(Part(panel, colour));
            Width(panel, width);
            return panel;
        }

        /// <summary>A tool chosen on the menu, and pressed again to open its colour panel.</summary>
        static UCColor Choose(App app, string tool)
        {
            Press(app, tool);
            UCColor panel = app.Field<UCColor>("ucColorDia");
            // The first press selects the tool; if its panel is not yet shown, a second press on
            // the selected tool opens it.
            if (!panel.Visible) Press(app, tool);
            return panel;
        }

        /// <summary>A user's click on a menu button: the press, then the click.</summary>
        static void Press(App app, string name)
        {
            Control button = Part(app.Field<IWBMainMenu>("iwbMenu"), name);
            // OnMouseDown is protected, so it is reached through App.Call, before the click as a
            // real button sees them.
            App.Call(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            App.Click(button);
            App.Pump(50);
        }

        /// <summary>The size slider moved to a width.</summary>
        static void Width(UCColor panel, int width) { ((IWBTrackBar)Part(panel, "tbPenSize")).Value = width; }

        /// <summary>A horizontal stroke from x = 100, its points 100 pixels apart (a quick hand).</summary>
        static Point[] Line(int y, int points)
        {
            var line = new Point[points];
            // With 3 points, y = 100 gives (100,100), (200,100), (300,100); with 8 the stroke
            // reaches x = 800.
            for (int i = 0; i < points; i++) line[i] = new Point(100 + i * 100, y);
            return line;
        }

        /// <summary>
        /// The tests take alpha 0 as a pixel no stroke has touched.
        /// </summary>
        static Color Pixel(App app, int x, int y) { return app.Field<Bitmap>("myImage").GetPixel(x, y); }

        static Control Part(Control owner, string name) { return (Control)App.Get(owner, name); }
    }
}
