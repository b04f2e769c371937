/*
 * Whiteboard tests drive the running app through its own controls and private fields, reached by
 * name with App's reflection helpers. Each test builds an App, presses buttons and drags strokes,
 * then checks pixels of the drawing bitmap, the page label or the files written. Modal file
 * dialogs and message boxes are answered by WinForms timers started before the press that opens
 * them; their ticks fire inside the dialog's own message loop. Pixel checks compare a point
 * against the drawing's corner at (5, 5), so no stroke is drawn near that corner.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using iwb;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit runs tests of one collection one after another, so the tests don't share the screen,
    /// open forms or timers at the same time.
    /// </summary>
    [Collection("desktop")]
    public class WhiteboardTests
    {
        [Fact]
        public void EachLayerKeepsItsOwnDrawing()
        {
            using (var app = new App())
            {
                var menu = Menu(app);
                Press(menu, "rbDraw");
                // The same stroke is checked at its middle point, (200, 200), in the asserts that
                // follow.
                app.Drag(new Point(100, 200), new Point(300, 200));
                Assert.True(Inked(app, 200, 200), "desktop stroke");

                Press(menu, "chkBkgnd");
                Assert.True(Bar(app).Visible, "page bar");
                // Switching to the board gives a separate drawing, so the desktop stroke must not
                // show on it.
                Assert.False(Inked(app, 200, 200), "desktop stroke on the board");
                Press(menu, "rbMouse");
                // On the board the mouse tool is refused and the colour tool stays selected, so
                // the drag below still draws.
                Assert.True(((RadioButton)Part(menu, "rbColor1")).Checked, "mouse tool refused on the board");
                app.Drag(new Point(100, 300), new Point(300, 300));
                Assert.True(Inked(app, 200, 300), "board stroke");

                Press(menu, "chkBkgnd");
                Assert.False(Bar(app).Visible, "page bar on the desktop");
                // Back on the desktop the first stroke returns and the board stroke at y = 300 is
                // absent.
                Assert.True(Inked(app, 200, 200) && !Inked(app, 200, 300), "desktop layer again");

                // Reads the board's background image at the desktop stroke, compared with that
                // image's own corner pixel.
                Func<bool> shown = () => Inked((Bitmap)app.Board.BackgroundImage, 200, 200);
                Press(menu, "rbMouse");
                app.Drag(new Point(100, 400), new Point(300, 400));
                // With the mouse tool a drag inks nothing, but the desktop drawing stays shown on
                // the board's background.
                Assert.True(!Inked(app, 200, 400) && shown(), "mouse tool");
                Press(menu, "rbDesktop");
                Assert.False(shown(), "desktop mode");
                Press(menu, "rbDraw");
                Assert.True(shown(), "drawing mode");
            }
        }

        [Fact]
        public void PagesAreAddedChosenRemovedAndTakeAPicture()
        {
            using (var app = new App())
            {
                var bar = Bar(app);
                Press(Menu(app), "chkBkgnd");
                app.Drag(new Point(100, 200), new Point(300, 200));
                Press(bar, "btnPageAdd");
                // The label reads current page / total, so after adding, the new page is both the
                // second and the last.
                Assert.Equal("2 / 2", Page(app));
                Assert.False(Inked(app, 200, 200), "new page blank");
                app.Drag(new Point(100, 300), new Point(300, 300));

                // Cancel on the removal question leaves both pages in place.
                Desktop.AnswerNextMessageBox(DialogResult.Cancel);
                Press(bar, "btnPageRemove");
                Assert.Equal("2 / 2", Page(app));

                // Calls the selector panel's click handler directly with a mouse event at (0, 0)
                // to open the page selector.
                App.Call(bar, "panelSelector_MouseClick", null, App.Mouse(Point.Empty));
                var selector = app.Field<UCWBModeSelector>("ucWBSelector");
                var thumbnails = (ListView)Part(selector, "iwbListView");
                Assert.True(selector.Visible, "selector shown");
                Assert.Equal(2, thumbnails.Items.Count);
                // One thumbnail and one selected-state image per page.
                Assert.Equal(2, ((ImageList)App.Get(selector, "imageListSelected")).Images.Count);
                // Selecting a thumbnail alone closes the selector and switches to that page.
                thumbnails.Items[0].Selected = true;
                Assert.False(selector.Visible, "selector closed");
                Assert.Equal("1 / 2", Page(app));
                Assert.True(Inked(app, 200, 200) && !Inked(app, 200, 300), "first page shown");

                // In hand-move mode a drag moves the view and must leave no ink at y = 400.
                App.Call(bar, "btnMove_Click", null, EventArgs.Empty);
                app.Drag(new Point(100, 400), new Point(300, 400));
                Assert.False(Inked(app, 200, 400), "hand-move draws");

                Desktop.AnswerNextMessageBox(DialogResult.OK);
                Press(bar, "btnPageRemove");
                Assert.Equal("1 / 1", Page(app));
                // Removing page 1 of 2 leaves the former second page, with its stroke at y = 300,
                // as page 1 of 1.
                Assert.True(Inked(app, 200, 300) && !Inked(app, 200, 200), "second page left");

                var placed = PlacePicture(app);
                Press(placed, "btnComfirm");
                Assert.False(placed.Visible, "picture placed");
                // The picture's centre, taken from the control's position, must be red in the
                // drawing, which assumes control and bitmap share coordinates.
                Assert.Equal(Color.Red.ToArgb(), app.Field<Bitmap>("myImage").GetPixel(placed.Left + placed.Width / 2, placed.Top + placed.Height / 2).ToArgb());
            }
        }

        [Fact]
        public void APictureNotYetPlacedIsDroppedOnlyWhenTheUserAgrees()
        {
            using (var app = new App())
            {
                var bar = Bar(app);
                Press(Menu(app), "chkBkgnd");
                var placed = PlacePicture(app);
                // With a picture still waiting, adding a page asks first; Cancel keeps the picture
                // and the single page.
                Desktop.AnswerNextMessageBox(DialogResult.Cancel);
                Press(bar, "btnPageAdd");
                Assert.True(placed.Visible, "picture kept");
                Assert.Equal("1 / 1", Page(app));

                Desktop.AnswerNextMessageBox(DialogResult.OK);
                Press(bar, "btnPageAdd");
                Assert.False(placed.Visible, "picture dropped");
                Assert.Equal("2 / 2", Page(app));
            }
        }

        [Fact]
        public void PagesAreExportedToPicturesAndPdf()
        {
            string folder = NewFolder();
            using (var app = new App())
            {
                var resources = app.Field<ComponentResourceManager>("resources");
                string done = resources.GetString("str_msg_export");
                Press(Menu(app), "chkBkgnd");
                app.Drag(new Point(300, 300), new Point(500, 300));
                Press(Bar(app), "btnPageAdd");
                app.Drag(new Point(300, 400), new Point(500, 400));

                // Filter index 1 saves a PNG of the current page only, which is the second page
                // with the stroke at y = 400.
                string[] message = Export(app, "btnExportCurrent", Path.Combine(folder, "page.png"), 1);
                Assert.Equal(done, message[0]);
                Assert.False(app.Field<UCWBModeExportDialog>("ucWBExport").Visible, "export panel closed");
                using (var page = new Bitmap(Path.Combine(folder, "page.png")))
                {
                    Assert.True(Inked(page, 400, 400) && !Inked(page, 400, 300), "current page");
                    // The bottom-right area is expected white, the exported page's blank
                    // background.
                    Assert.Equal(Color.White.ToArgb(), page.GetPixel(page.Width - 5, page.Height - 5).ToArgb());
                }

                // Filter index 3 gives a PDF; the message may come after the call returns, hence
                // the wait below.
                message = Export(app, "btnExportCurrent", Path.Combine(folder, "page.pdf"), 3);
                Until(() => message[0] != null);
                Assert.Equal(1, PdfPages(Path.Combine(folder, "page.pdf")));

                message = Export(app, "btnExportAll", folder, 1);
                // Exporting all pages to a folder makes a numbered subfolder there; the fresh
                // folder starts at Export_0001.
                string pages = Path.Combine(folder, "Export_0001");
                Assert.Equal(2, Directory.GetFiles(pages, "*.png").Length);
                Assert.Equal(done + "\n\n" + string.Format(resources.GetString("str_save_to_dir"), pages), message[0]);

                // The whole-document PDF export shows a progress panel and finishes later, so the
                // message is awaited before checking the file.
                message = Export(app, "btnExportAll2PDF", Path.Combine(folder, "all.pdf"), 1);
                Assert.True(app.Field<UCExportPdfProgress>("ucProgressDlg").Visible, "progress shown");
                Until(() => message[0] != null);
                Assert.Equal(done, message[0]);
                Assert.False(app.Field<UCExportPdfProgress>("ucProgressDlg").Visible, "progress closed");
                Assert.Equal(2, PdfPages(Path.Combine(folder, "all.pdf")));
            }
        }

        [Fact]
        public void CancellingTheFolderDialogExportsNothing()
        {
            using (var app = new App())
            {
                // The default save folder is the board's saving path joined with the resource
                // folder name; its Export_ subfolders are counted before and after.
                string saveFolder = (string)App.Get(app.Board, "strSavingPath") + "\\" + iwb.Properties.Resources.str_default_dir_name;
                int exports = Directory.GetDirectories(saveFolder, "Export_*").Length;
                Press(Menu(app), "chkBkgnd");
                // A null path cancels the folder dialog; no message follows, so the slot stays
                // null.
                Assert.Null(Export(app, "btnExportAll", null, 1)[0]);
                Assert.Equal(exports, Directory.GetDirectories(saveFolder, "Export_*").Length);
                Assert.False(app.Field<UCWBModeExportDialog>("ucWBExport").Visible, "export panel closed");
            }
        }

        [Fact]
        public void SavedFilesAndExportFoldersTakeTheNextNumber()
        {
            string folder = NewFolder();
            string day = DateTime.Now.ToString("yyyy-MM-dd_", CultureInfo.InvariantCulture);
            using (var app = new App())
            {
                // An empty folder gives today's prefix with 0001.
                Assert.Equal(folder + "\\" + day + "0001", app.Call("GetSavingFileName", folder));
                foreach (string name in new[] { day + "0003.png", day + "0001.pdf", day + "note.png", "2000-01-01_0009.png" })
                    File.WriteAllText(Path.Combine(folder, name), "");
                // The highest number of today's files is 3 from 0003.png, whatever the extension;
                // note.png has no number and the other day's 0009 is ignored, so 0004 follows.
                Assert.Equal(folder + "\\" + day + "0004", app.Call("GetSavingFileName", folder));

                foreach (string name in new[] { "Export_0002", "Export_last" })
                    Directory.CreateDirectory(Path.Combine(folder, name));
                // Export_last has no number, so Export_0002 sets the next one, 0003, and the
                // folder is also created.
                Assert.Equal(Path.Combine(folder, "Export_0003"), app.Call("GetExportDirName", folder));
                Assert.True(Directory.Exists(Path.Combine(folder, "Export_0003")), "folder made");
            }
        }

        /// <summary>Chooses a red picture with the file button; gives it, waiting to be placed.</summary>
        static UCPasteTemp PlacePicture(App app)
        {
            // Each picture goes in a new temporary folder, so names never clash between calls.
            string picture = Path.Combine(NewFolder(), "red.png");
            using (var red = new Bitmap(200, 100))
            using (Graphics g = Graphics.FromImage(red))
            {
                g.Clear(Color.Red);
                red.Save(picture);
            }
            // The dialog is armed before the press because the press blocks while the dialog is
            // open.
            AnswerNextFileDialog(picture, 1);
            Press(Bar(app), "btnFileDialog");
            var placed = app.Field<UCPasteTemp>("ucPasteTemp");
            Assert.True(placed.Visible, "picture to place");
            return placed;
        }

        /// <summary>Clicks an export button, answers its dialog; gives the text of the message that follows (none if cancelled).</summary>
        static string[] Export(App app, string button, string path, int filterIndex)
        {
            var panel = app.Field<UCWBModeExportDialog>("ucWBExport");
            Press(Bar(app), "btnExport");
            Assert.True(panel.Visible, "export panel for " + button);
            // A one-slot array the message timer fills later; callers wait on it when the message
            // comes after the export returns.
            var message = new string[1];
            Timer reader = ReadNextMessageBox(message);
            AnswerNextFileDialog(path, filterIndex);
            Press(panel, button);
            // Without a path no message box follows, so the reader is stopped lest it answer an
            // unrelated box later.
            if (path == null) reader.Stop();
            return message;
        }

        /// <summary>Clicks OK on the next message box and keeps its text.</summary>
        static Timer ReadNextMessageBox(string[] text)
        {
            // Polls every 200 ms until a message box is open, then answers it once.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // The message box is found among open forms by its type name.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                timer.Stop();
                text[0] = (string)App.Get(box, "msgbox_text");
                // Setting DialogResult closes the modal box, which returns to the code that showed
                // it.
                box.DialogResult = DialogResult.OK;
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Answers the next file or folder dialog as the user would: file type, path and OK, or Cancel for a null path.
        /// Mono's file view makes thumbnails on a thread that deadlocks with a dialog closed meanwhile: it is stopped first.
        /// </summary>
        static void AnswerNextFileDialog(string path, int filterIndex)
        {
            // Polls every 200 ms for an open dialog form; the dialog object is that form's owner
            // field.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm");
                if (form == null) return;
                object dialog = App.Get(form, "owner");
                // Only file dialogs have a file view with a thumbnail maker; folder dialogs skip
                // the stop step.
                object thumbnails = dialog is FileDialog ? App.Get(App.Get(dialog, "mwfFileView"), "thumbCreator") : null;
                FieldInfo stopped = thumbnails == null ? null : thumbnails.GetType().GetField("stopped", BindingFlags.Instance | BindingFlags.NonPublic);
                // The first tick that finds the thread running only sets its flag and returns; the
                // dialog is answered on a later tick, giving the thread time to stop.
                if (stopped != null && !(bool)stopped.GetValue(thumbnails))
                {
                    stopped.SetValue(thumbnails, true);
                    return;
                }
                // Cancel for a null path; a folder dialog takes the path directly; a file dialog
                // gets type and name, and the index is one less because filterIndex counts from 1.
                timer.Stop();
                if (path == null)
                    ((Button)App.Get(dialog, "cancelButton")).PerformClick();
                else if (dialog is FolderBrowserDialog)
                {
                    ((FolderBrowserDialog)dialog).SelectedPath = path;
                    ((Button)App.Get(dialog, "okButton")).PerformClick();
                }
                else
                {
                    ((ComboBox)App.Get(dialog, "fileTypeComboBox")).SelectedIndex = filterIndex - 1;
                    ((ComboBox)App.Get(dialog, "fileNameComboBox")).Text = path;
                    ((Button)App.Get(dialog, "openSaveButton")).PerformClick();
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Pumps messages 100 ms at a time up to 600 times, about 60 seconds; on timeout it returns
        /// quietly and the next assert fails.
        /// </summary>
        static void Until(Func<bool> done) { for (int i = 0; i < 600 && !done(); i++) App.Pump(100); }

        static int PdfPages(string file)
        {
            string pdf = File.ReadAllText(file);
            // Counts page objects by /Type /Page not followed by s, leaving out the Pages tree; a
            // file not starting with %PDF gives -1.
            return pdf.StartsWith("%PDF") ? Regex.Matches(pdf, @"/Type\s*/Page(?!s)").Count : -1;
        }

        /// <summary>
        /// A unique folder under the temp path per call, made by a GUID without dashes; it isn't
        /// removed.
        /// </summary>
        static string NewFolder() { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "whiteboard-" + Guid.NewGuid().ToString("N"))).FullName; }

        /// <summary>
        /// Reads a member by name and casts it to Control; a wrong name or type fails the test
        /// here.
        /// </summary>
        static Control Part(object owner, string name) { return (Control)App.Get(owner, name); }

        static void Press(object owner, string name) { App.Click(Part(owner, name)); }

        static IWBMainMenu Menu(App app) { return app.Field<IWBMainMenu>("iwbMenu"); }

        static UCWBModeMenu Bar(App app) { return app.Field<UCWBModeMenu>("ucWBModeMenu"); }

        /// <summary>
        /// Text such as "1 / 2", current page then total.
        /// </summary>
        static string Page(App app) { return Part(Bar(app), "labelPage").Text; }

        /// <summary>Whether the drawing has ink at (x, y): a colour other than that of its blank corner.</summary>
        static bool Inked(App app, int x, int y) { return Inked(app.Field<Bitmap>("myImage"), x, y); }

        /// <summary>
        /// Ink means a colour different from the pixel at (5, 5), taken as the blank background.
        /// </summary>
        static bool Inked(Bitmap drawing, int x, int y) { return drawing.GetPixel(x, y) != drawing.GetPixel(5, 5); }
    }
}
