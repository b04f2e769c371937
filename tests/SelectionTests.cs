/*
 * Desktop tests drive the running program through its select-part, select-all and lasso tools, and
 * check every result by reading pixels. Drawn starts the program and puts one opaque pen stroke on
 * the board bitmap, so each test knows a screen point that holds ink. That point's colour is read
 * before selecting and compared after pasting, saving, moving or duplicating. Paste, Create and
 * Lasso work the copy panel, the folder dialog and the lasso, while Pixel and Control read the
 * program's members by name through App. The one test that writes into the save folder deletes the
 * files and folder it made.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using iwb;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one after another, so these never drive the desktop at the
    /// same time as the other classes marked desktop.
    /// </summary>
    [Collection("desktop")]
    public class SelectionTests
    {
        /// <summary>
        /// Folder under the user's documents where selections are saved; the default folder and any
        /// newly created folder are made directly inside it.
        /// </summary>
        static readonly string SaveFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "DORMETRO_Annotator");
        /// <summary>
        /// Name of the folder the saving combo box has chosen when a selection starts.
        /// </summary>
        static readonly string DefaultDir = iwb.Properties.Resources.str_default_dir_name;

        [Fact]
        public void SelectedPartAndWholeBoardArePastedToTheWhiteboardAndTheDesktop()
        {
            // The stroke runs from (500,300) to (620,360), so its midpoint (560,330) holds ink.
            using (var app = Drawn(new Point(500, 300), new Point(620, 360)))
            {
                Color ink = Pixel(app, 560, 330);
                var frame = app.Field<UCSelectScreen>("ucSelectScreen");
                var copy = app.Field<UCCopyItems>("ucCopyItems");
                App.Click(Control(app.Field<IWBMainMenu>("iwbMenu"), "btnSelectPart"));
                Assert.True(frame.Visible && copy.Visible);
                Point at = frame.Location;
                // The drag starts inside the frame and moves by (-100,-50), so the frame must move
                // by the same amount; for example a frame at (500,300) ends at (400,250).
                app.Drag(new Point(at.X + 60, at.Y + 60), new Point(at.X - 40, at.Y + 10));
                Assert.Equal(new Point(at.X - 100, at.Y - 50), frame.Location);
                Control handle = Control(frame, "labelBottomRight");
                // The bottom-right handle gets its events directly; a pull from (5,5) to (55,25)
                // is (50,20), which grows the frame to 450 by 320, so it started at 400 by 300.
                App.Call(handle, "OnMouseDown", App.Mouse(new Point(5, 5)));
                App.Call(handle, "OnMouseMove", App.Mouse(new Point(55, 25)));
                App.Call(handle, "OnMouseUp", App.Mouse(new Point(55, 25)));
                Assert.Equal(new Size(450, 320), frame.Size);
                Assert.True(copy.Visible);
                // Offset of the ink point inside the frame; any image of the frame must hold ink
                // at this same offset.
                Point inFrame = new Point(560 - frame.Left, 330 - frame.Top);

                var pages = app.Field<IWBBackgroundList>("listBkgnd");
                int count = pages.GetWhiteBoardCount();
                // Paste target 0 adds a whiteboard page and shows the copy on it, waiting to be
                // confirmed.
                Paste(copy, 0);
                Assert.Equal(count + 1, pages.GetWhiteBoardCount());
                Assert.Equal(BACKGROUND_MODE.WHITEBOARD, pages.CurrentBkgnd.Mode);
                var placed = app.Field<UCPasteTemp>("ucPasteTemp");
                Assert.True(placed.Visible);
                App.Click(Control(placed, "btnComfirm"));
                // The confirmed copy's top-left is placed.Left and placed.Top, so the ink lies at
                // that corner plus the in-frame offset on the board bitmap.
                Point onPage = new Point(placed.Left + inFrame.X, placed.Top + inFrame.Y);
                Assert.Equal(ink, Pixel(app, onPage.X, onPage.Y));

                // Select-all takes the whole board, where the confirmed copy now holds ink at
                // onPage.
                App.Click(Control(app.Field<IWBMainMenu>("iwbMenu"), "btnSelectAll"));
                // Target 1 puts the copy on the desktop as a child of formPictures.
                Paste(copy, 1);
                Control picture = Assert.IsType<FormPicturesChild>(app.Field<Form>("formPictures").Controls[0]);
                Assert.True(picture.Visible);
                // The whole-board image uses board coordinates, so its pixel at onPage must be the
                // ink colour.
                Assert.Equal(ink, ((Bitmap)((PictureBox)App.Get(picture, "usPasteTemp_pictureBox1")).Image).GetPixel(onPage.X, onPage.Y));
                Control close = Control(picture, "btnClose");
                // The close button must belong to this picture.
                Assert.Same(picture, close.Parent);
                Assert.True(close.Visible);
                App.Click(close);
                // Closing must both mark the picture deleted and hide it.
                Assert.True(((UCPasteTemp)picture).IsDelete && !picture.Visible);
            }
        }

        [Fact]
        public void SelectionsAreSavedAsPngInTheSaveFolderAndInANewSubFolder()
        {
            string made = "Selection test";
            var saved = new System.Collections.Generic.List<string>();
            // A folder left by an earlier run would make the create step refuse the name as
            // already used.
            if (Directory.Exists(Path.Combine(SaveFolder, made))) Directory.Delete(Path.Combine(SaveFolder, made), true);
            // saved collects each written file so the finally block deletes them even when an
            // assertion fails.
            try
            {
                using (var app = Drawn(new Point(500, 300), new Point(620, 360)))
                {
                    Color ink = Pixel(app, 560, 330);
                    var copy = app.Field<UCCopyItems>("ucCopyItems");
                    var combo = (ComboBox)App.Get(copy, "cbSaving");
                    App.Click(Control(app.Field<IWBMainMenu>("iwbMenu"), "btnSelectPart"));
                    // A fresh selection starts with the default folder chosen, so the first save
                    // goes there.
                    Assert.Equal(DefaultDir, combo.SelectedItem);
                    App.Click(Control(copy, "btnSave"));
                    // The newest png by write time is taken as the file just saved.
                    saved.Add(Newest(Path.Combine(SaveFolder, DefaultDir)));
                    // Saving ends the selection: the copy panel and the mask form are hidden.
                    Assert.False(copy.Visible);
                    Assert.False(app.Field<Form>("formSelectMask").Visible);

                    App.Click(Control(app.Field<IWBMainMenu>("iwbMenu"), "btnSelectPart"));
                    // Item 0 of the combo box is the create-new entry; choosing it opens the
                    // folder-name dialog.
                    combo.SelectedIndex = 0;
                    var dialog = app.Field<UCCreateDirectoryDialog>("ucCreateDirDlg");
                    Assert.True(dialog.Visible);
                    Create(dialog, made);
                    Assert.False(dialog.Visible);
                    Assert.True(Directory.Exists(Path.Combine(SaveFolder, made)));
                    // After creation the new folder becomes the chosen saving target.
                    Assert.Equal(made, combo.SelectedItem);
                    App.Click(Control(copy, "btnSave"));
                    saved.Add(Newest(Path.Combine(SaveFolder, made)));
                    // Neither selection moves the frame, so both saves are expected to share these
                    // bounds and the ink offset taken from them fits both files.
                    Rectangle frame = app.Field<UCSelectScreen>("ucSelectScreen").Bounds;
                    Point inFrame = new Point(560 - frame.Left, 330 - frame.Top);
                    foreach (string file in saved)
                        using (var png = new Bitmap(file))
                            Assert.Equal(ink, png.GetPixel(inFrame.X, inFrame.Y));
                }
            }
            finally
            {
                foreach (string file in saved) File.Delete(file);
                // Removes the created folder whatever happened above.
                if (Directory.Exists(Path.Combine(SaveFolder, made))) Directory.Delete(Path.Combine(SaveFolder, made), true);
            }
        }

        [Fact]
        public void ANewFolderNeedsANameAndOneNotYetUsed()
        {
            using (var app = new App())
            {
                var copy = app.Field<UCCopyItems>("ucCopyItems");
                App.Click(Control(app.Field<IWBMainMenu>("iwbMenu"), "btnSelectPart"));
                ((ComboBox)App.Get(copy, "cbSaving")).SelectedIndex = 0;
                var dialog = app.Field<UCCreateDirectoryDialog>("ucCreateDirDlg");
                Control error = Control(dialog, "labelErrorMsg");
                // Folder count before both attempts; neither attempt may add a folder.
                int folders = Directory.GetDirectories(SaveFolder).Length;
                // A blank name is refused quietly: the dialog stays open and no error text shows.
                Create(dialog, "   ");
                Assert.True(dialog.Visible);
                Assert.False(error.Visible);
                // The default folder already exists, so this name shows the error and keeps the
                // dialog open.
                Create(dialog, DefaultDir);
                Assert.True(dialog.Visible);
                Assert.True(error.Visible);
                Assert.Equal(folders, Directory.GetDirectories(SaveFolder).Length);
            }
        }

        [Fact]
        public void CancelClosesTheSelectionAndCopiesNothing()
        {
            using (var app = new App())
            {
                var copy = app.Field<UCCopyItems>("ucCopyItems");
                // Page count before the selection; cancelling must add no whiteboard page and no
                // desktop picture.
                int pages = app.Field<IWBBackgroundList>("listBkgnd").GetWhiteBoardCount();
                App.Click(Control(app.Field<IWBMainMenu>("iwbMenu"), "btnSelectPart"));
                App.Click(Control(copy, "btnCancel"));
                Assert.False(copy.Visible);
                Assert.False(app.Field<UCSelectScreen>("ucSelectScreen").Visible);
                // The main menu is shown again after cancel.
                Assert.True(app.Field<IWBMainMenu>("iwbMenu").Visible);
                Assert.Equal(pages, app.Field<IWBBackgroundList>("listBkgnd").GetWhiteBoardCount());
                Assert.Empty(app.Field<Form>("formPictures").Controls);
            }
        }

        [Fact]
        public void LassoMovesAndDuplicatesADrawnArea()
        {
            // Stroke from (300,300) to (400,350); its midpoint (350,325) holds ink.
            using (var app = Drawn(new Point(300, 300), new Point(400, 350)))
            {
                Color ink = Pixel(app, 350, 325);
                var frame = app.Field<UCSelectScreen>("ucSelectScreen");
                var panel = app.Field<UCCopyDrawing>("ucCopyDrawing");
                // Lasso mode; the next drag draws the outline.
                App.Click(Control(app.Field<IWBMainMenu>("iwbMenu"), "rbLasso"));
                Lasso(app, new Rectangle(280, 280, 140, 90));
                // A lasso around (280,280) to (420,370) gives a frame of 141 by 91, one wider and
                // taller than the rectangle, because both edge columns and both edge rows are
                // included.
                Assert.Equal(new Rectangle(280, 280, 141, 91), frame.Bounds);
                Assert.True(panel.Visible);
                // A drag from inside the area moves it by (300,200) in two steps, so ink at
                // (350,325) should land at (650,525).
                app.Drag(new Point(350, 320), new Point(500, 420), new Point(650, 520));
                App.Click(Control(panel, "btn_confirm"));
                // The old place must no longer hold ink, as a move does not leave a copy.
                Assert.NotEqual(ink, Pixel(app, 350, 325));
                Assert.Equal(ink, Pixel(app, 650, 525));

                // A new lasso around the moved area, now at (580,480) to (720,570).
                Lasso(app, new Rectangle(580, 480, 140, 90));
                // Duplicate leaves the original in place, and the drag moves the copy 100 to the
                // right.
                App.Click(Control(panel, "btn_duplicate"));
                app.Drag(new Point(650, 520), new Point(750, 520));
                App.Click(Control(panel, "btn_confirm"));
                Assert.Equal(ink, Pixel(app, 650, 525));
                Assert.Equal(ink, Pixel(app, 750, 525));
                // Confirm hides the lasso panel.
                Assert.False(panel.Visible);
            }
        }

        [Fact]
        public void LassoDeletesAnAreaAndCancelPutsAMovedAreaBack()
        {
            using (var app = Drawn(new Point(300, 300), new Point(400, 350)))
            {
                Color ink = Pixel(app, 350, 325);
                // Draw mode is still on, so this drag adds a second stroke from (600,300) to
                // (700,350) in the same colour.
                app.Drag(new Point(600, 300), new Point(700, 350));
                var panel = app.Field<UCCopyDrawing>("ucCopyDrawing");
                App.Click(Control(app.Field<IWBMainMenu>("iwbMenu"), "rbLasso"));
                Lasso(app, new Rectangle(280, 280, 140, 90));
                // btn_delete is reached as a field here rather than by name.
                App.Click(panel.btn_delete);
                Assert.NotEqual(ink, Pixel(app, 350, 325));

                Lasso(app, new Rectangle(580, 280, 140, 90));
                // Moves the second area 200 down before cancelling.
                app.Drag(new Point(650, 320), new Point(650, 520));
                // Cancel puts the area back: ink returns to (650,325), none stays at (650,525),
                // and the mask form is hidden.
                App.Click(Control(panel, "btn_cancel"));
                Assert.Equal(ink, Pixel(app, 650, 325));
                Assert.NotEqual(ink, Pixel(app, 650, 525));
                Assert.False(app.Field<Form>("formSelectMask").Visible);
            }
        }

        /// <summary>The program with one pen stroke drawn on the desktop layer.</summary>
        static App Drawn(Point from, Point to)
        {
            // The App is returned undisposed; callers own it and wrap it in using.
            var app = new App();
            var menu = app.Field<IWBMainMenu>("iwbMenu");
            // Draw mode and the first pen colour are chosen before the drag.
            App.Click(Control(menu, "rbDraw"));
            App.Click(Control(menu, "rbColor1"));
            // The drag passes through the midpoint, the point the tests later read.
            app.Drag(from, new Point((from.X + to.X) / 2, (from.Y + to.Y) / 2), to);
            // Alpha 255 at the midpoint shows the stroke landed opaque on the board bitmap, so its
            // colour can be told apart from empty areas.
            Assert.Equal(255, Pixel(app, (from.X + to.X) / 2, (from.Y + to.Y) / 2).A);
            return app;
        }

        /// <summary>A free-hand outline around an area, drawn clockwise and almost closed.</summary>
        static void Lasso(App app, Rectangle area)
        {
            // Corners go top-left, top-right, bottom-right, bottom-left, then stop a few pixels
            // short of the start at (Left+2, Top+5); for (280,280,140,90) that is (282,285).
            app.Drag(area.Location, new Point(area.Right, area.Top), new Point(area.Right, area.Bottom),
                new Point(area.Left, area.Bottom), new Point(area.Left + 2, area.Top + 5));
        }

        /// <summary>
        /// target is the index in the paste combo box: the tests use 0 for a new whiteboard page
        /// and 1 for the desktop.
        /// </summary>
        static void Paste(UCCopyItems copy, int target)
        {
            ((ComboBox)App.Get(copy, "cbPasteItems")).SelectedIndex = target;
            App.Click(Control(copy, "btnCopy"));
            // Pumps messages for 100 ms so the pasted copy is shown before the caller checks it.
            App.Pump(100);
        }

        /// <summary>
        /// Types name into the folder dialog and presses create; the tests expect the dialog to
        /// close only when a folder is made.
        /// </summary>
        static void Create(UCCreateDirectoryDialog dialog, string name)
        {
            ((TextBox)App.Get(dialog, "textBoxDirName")).Text = name;
            App.Click(Control(dialog, "btnCreate"));
        }

        /// <summary>
        /// Reads the board bitmap myImage at board coordinates.
        /// </summary>
        static Color Pixel(App app, int x, int y) { return app.Field<Bitmap>("myImage").GetPixel(x, y); }

        /// <summary>
        /// Looks up a member of owner by name and casts it to Control.
        /// </summary>
        static Control Control(object owner, string name) { return (Control)App.Get(owner, name); }

        static string Newest(string folder)
        {
            // Last throws InvalidOperationException when the folder holds no png, which fails the
            // test.
            return new DirectoryInfo(folder).GetFiles("*.png").OrderBy(f => f.LastWriteTimeUtc).Last().FullName;
        }
    }
}
