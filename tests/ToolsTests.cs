/*
 * Desktop tests cover menu tools other than drawing and selection: the screen shade, the
 * spotlight, the photo viewer, and the on-screen keyboard typing a new folder name. Modal dialogs
 * and popup menus block the test thread, so Answer and Import arrange their replies before the
 * blocking call, through a WinForms timer or a call posted from a background thread. Mouse input
 * goes straight to protected handlers through App.Call, and shade handles also need
 * Cursor.Position set. Keyboard typing needs real X input focus, given through libX11. Test
 * pictures are made in a temp folder and named after their colour, so an item's expected pixel
 * follows from its file name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using iwb;
using iwb.IWBComponent;
using KeyboardClassLibrary;
using Xunit;

namespace Tests
{
    [Collection("desktop")]
    public class ToolsTests
    {
        /// <summary>
        /// Save folder root; the empty-folder test creates and removes a subfolder in it.
        /// </summary>
        static readonly string SaveFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "DORMETRO_Annotator");

        [Fact]
        public void ShadeOpensFromEachEdgeAndClosesWithItsButton()
        {
            using (var app = new App())
            {
                // Shade and spotlight share formSpotlightMask, whose picture box pbSpotlight holds
                // the drawn mask.
                Form mask = OpenShade(app, "btnScreenShade");
                // Each handle is pulled inward from its edge: top to y 200, left to x 300, right
                // to x 1000, bottom to y 500.
                DragHandle(mask, "pbUpInnerDrag_Screenshade", new Point(640, 10), new Point(640, 200));
                DragHandle(mask, "pbLeftInnerDrag_Screenshade", new Point(10, 400), new Point(300, 400));
                DragHandle(mask, "pbRightInnerDrag_Screenshade", new Point(1270, 400), new Point(1000, 400));
                DragHandle(mask, "pbDownDrag_Screenshade", new Point(640, 740), new Point(640, 500));
                // A point in each band next to an edge must show the transparency key, so the
                // screen shows through there.
                foreach (Point open in new[] { new Point(640, 100), new Point(150, 400), new Point(1100, 400), new Point(640, 650) })
                    Assert.Equal(mask.TransparencyKey.ToArgb(), Pixel(mask, open.X, open.Y));
                // The middle, inside all four bands, stays covered in the shade's grey.
                Assert.Equal(Color.FromArgb(102, 102, 102).ToArgb(), Pixel(mask, 640, 400));
                // Pulling the top handle far past the bottom handle clamps the shade's height.
                DragHandle(mask, "pbUpInnerDrag_Screenshade", new Point(640, 200), new Point(640, 790));
                Assert.Equal(80, app.Field<int>("screenshade_height")); // its smallest
                CloseShade(app, mask, "pbClose_Screenshade");
            }
        }

        [Fact]
        public void SpotlightMovesResizesAndCloses()
        {
            using (var app = new App())
            {
                Form mask = OpenShade(app, "btnSpotlight");
                // pointSpotlightLeftTop is read as the hole's top-left corner; this copy is
                // shifted by hand to follow the move.
                Point corner = app.Field<Point>("pointSpotlightLeftTop");
                int hole = mask.TransparencyKey.ToArgb();
                // A drag starting 100 inside the hole moves it 200 to the right, which
                // corner.Offset mirrors.
                app.Drag(new Point(corner.X + 100, corner.Y + 100), new Point(corner.X + 300, corner.Y + 100));
                corner.Offset(200, 0);
                // Inside the moved hole is transparent, while 100 left of its new corner is
                // covered in the mask's BackColor.
                Assert.Equal(hole, Pixel(mask, corner.X + 100, corner.Y + 100));
                Assert.Equal(mask.BackColor.ToArgb(), Pixel(mask, corner.X - 100, corner.Y + 100));
                // Pulling the resize handle by (100,100) widens the hole, so a point 280 right of
                // the corner falls inside it.
                DragHandle(mask, "pbResize_Spotlight", new Point(corner.X + 200, corner.Y + 200), new Point(corner.X + 300, corner.Y + 300));
                Assert.Equal(hole, Pixel(mask, corner.X + 280, corner.Y + 150));
                CloseShade(app, mask, "pbClose_Spotlight");
            }
        }

        [Fact]
        public void PhotoViewerShowsAFolderChosenInTheDialogAndImportsItsPictures()
        {
            // Six one-colour pictures named after their colours.
            string folder = PictureFolder(Color.Red, Color.Blue, Color.Green, Color.Yellow, Color.Black, Color.White);
            using (var app = new App())
            {
                UCPhotoViewer viewer = OpenViewer(app, folder);
                var list = Get<ListView>(viewer, "listviewPhoto");
                Assert.Equal(6, list.Items.Count);
                Assert.True(Get<Control>(viewer, "panelScrollbar").Visible); // more than three
                var bar = Get<IWBScrollBar>(viewer, "iwbScrollBar");
                // Scrolling to the end moves the list, so the first item's top goes above 0, yet
                // the view box still shows the first picture.
                bar.Value = bar.Maximum;
                list.Refresh();
                Assert.True(bar.Maximum > 0 && list.Items[0].Bounds.Top < 0);
                Assert.Equal(ColourOf(list.Items[0]), Colour(viewer, "pbViewBox"));
                // btnDown selects the next item, and the view box and the name box follow it.
                App.Click(Get<Control>(viewer, "btnDown"));
                ListViewItem second = list.Items[1];
                Assert.Equal(ColourOf(second), Colour(viewer, "pbViewBox"));
                Assert.Equal(Path.GetFileName((string)second.Tag), Get<TextBox>(viewer, "textBox").Text);
                // Import item 0 puts the picture on a new whiteboard page as a paste waiting to be
                // confirmed.
                Import(viewer, 0);
                Assert.False(viewer.Visible);
                Assert.Equal(BACKGROUND_MODE.WHITEBOARD, app.Field<IWBBackgroundList>("listBkgnd").CurrentBkgnd.Mode);
                Assert.True(app.Field<UCPasteTemp>("ucPasteTemp").Visible);
                Assert.Equal(ColourOf(second), Colour(app.Field<UCPasteTemp>("ucPasteTemp"), "usPasteTemp_pictureBox1"));

                // Opening the viewer again starts at the first item, and import item 1 puts it on
                // the desktop in formPictures.
                Import(OpenViewer(app, folder), 1);
                Form pictures = app.Field<Form>("formPictures");
                Assert.True(pictures.Visible);
                Assert.Equal(ColourOf(list.Items[0]), Colour(pictures.Controls.OfType<FormPicturesChild>().Single(), "usPasteTemp_pictureBox1"));
            }
        }

        [Fact]
        public void PhotoViewerListsEachPictureOnceWhenItsLoadStartsAgainAndKeepsADamagedOneInStep()
        {
            string folder = PictureFolder(Color.Red, Color.Blue, Color.Green);
            // A png file holding text cannot be decoded, yet it must still take a list slot and an
            // image slot.
            File.WriteAllText(Path.Combine(folder, "Damaged.png"), "not a picture");
            using (var app = new App())
            {
                UCPhotoViewer viewer = OpenViewer(app, folder);
                // LoadImages runs twice on the same folder; the second run must not list any
                // picture twice.
                App.Call(viewer, "LoadImages", folder);
                System.Threading.Thread.Sleep(300); // its lister posts every picture
                App.Call(viewer, "LoadImages", folder);
                App.Pump(500);
                var list = Get<ListView>(viewer, "listviewPhoto");
                // Image indexes 0 to 3 in order show that items and images stay paired: three
                // pictures plus the damaged file.
                Assert.Equal(new[] { 0, 1, 2, 3 }, list.Items.Cast<ListViewItem>().Select(item => item.ImageIndex));
                Assert.Equal(4, Get<ImageList>(viewer, "imageListSelected").Images.Count);
            }
        }

        [Fact]
        public void PhotoViewerListsTheSaveFoldersSubfoldersAndSaysWhenOneIsEmpty()
        {
            string empty = Path.Combine(SaveFolder, "ToolsTests empty");
            // An empty subfolder of the save folder, made before the viewer lists the subfolders.
            Directory.CreateDirectory(empty);
            using (var app = new App())
            {
                // With no folder the viewer opens on its own folder list without the dialog.
                UCPhotoViewer viewer = OpenViewer(app, null);
                var folders = Get<ComboBox>(viewer, "cbSelectDir");
                Assert.Contains(iwb.Properties.Resources.str_default_dir_name, folders.Items.Cast<string>());
                folders.SelectedItem = "ToolsTests empty";
                // The listing is read when the folder is chosen, so it can be removed before the
                // checks; a plain Directory.Delete works because it is empty.
                Directory.Delete(empty);
                Assert.Empty(Get<ListView>(viewer, "listviewPhoto").Items);
                Bitmap message = (Bitmap)Get<PictureBox>(viewer, "pbViewBox").Image;
                // An empty folder shows the bmpEmpty picture.
                Assert.Same(App.Get(viewer, "bmpEmpty"), message);
                Assert.Contains(Enumerable.Range(0, message.Width), x => message.GetPixel(x, message.Height / 2).ToArgb() == Color.White.ToArgb());
            }
        }

        [Fact]
        public void ImportingAPictureThatWasRemovedSaysItIsMissing()
        {
            string folder = PictureFolder(Color.Red, Color.Blue);
            using (var app = new App())
            {
                UCPhotoViewer viewer = OpenViewer(app, folder);
                // The first item, selected when the viewer opens, points to this file through its
                // Tag.
                string missing = (string)Get<ListView>(viewer, "listviewPhoto").Items[0].Tag;
                File.Delete(missing);
                string text = null;
                // Answer is set before Import, because the message box blocks; it copies the box's
                // text.
                Answer("MessageBoxForm", box => text = Get<string>(box, "msgbox_text"));
                Import(viewer, 1);
                Assert.Equal(Path.GetFileName(missing) + " does not exist.", text);
                // No picture is added to the desktop for the missing file.
                Assert.Empty(app.Field<Form>("formPictures").Controls.OfType<FormPicturesChild>());
            }
        }

        [Fact]
        public void KeyboardTypesTheNewFolderNameDragsAndCloses()
        {
            // A name with a capital, a digit and two shifted symbols; an old copy is removed so
            // the creation can succeed.
            string made = Path.Combine(SaveFolder, "New A1(%");
            if (Directory.Exists(made)) Directory.Delete(made);
            using (var app = new App())
            {
                Keyboardcontrol keys = OpenNewFolderDialog(app);
                UCKeyboard keyboard = app.Field<UCKeyboard>("ucKeyboard");
                Point start = keyboard.Location;
                // Dragging the keyboard body from (10,10) to (60,30) must move it by (50,20).
                App.Call(keyboard, "OnMouseDown", App.Mouse(new Point(10, 10)));
                App.Call(keyboard, "OnMouseMove", App.Mouse(new Point(60, 30)));
                Assert.Equal(new Point(start.X + 50, start.Y + 20), keyboard.Location);
                App.Call(keyboard, "OnMouseUp", App.Mouse(new Point(60, 30)));
                var handed = new List<string>();
                // handed records what the keyboard sends for each key: SHIFT and CAPS send nothing
                // themselves, and a shifted digit is sent as + and the digit, the SendKeys code
                // for shift.
                keys.UserKeyPressed += (s, e) => handed.Add(e.KeyboardKeyPressed);
                // x then backspace checks that backspace removes the last character.
                Press(keys, "SHIFT", "n", "e", "w", " ", "CAPS", "a", "CAPS", "1", "SHIFT", "9", "SHIFT", "5", "x", "{BACKSPACE}");
                Assert.Equal(new[] { "N", "e", "w", " ", "A", "1", "+9", "+5", "x", "{BACKSPACE}" }, handed);
                UCCreateDirectoryDialog dialog = app.Field<UCCreateDirectoryDialog>("ucCreateDirDlg");
                Assert.Equal("New A1(%", Get<TextBox>(dialog, "textBoxDirName").Text);
                // Enter creates the folder and closes both the dialog and the keyboard.
                Press(keys, "{ENTER}");
                Assert.True(Directory.Exists(made));
                Directory.Delete(made);
                Assert.False(dialog.Visible);
                Assert.False(keyboard.Visible);
                // The menu's keyboard button shows the keyboard again.
                App.Click(MenuButton(app, "btnKeyborad"));
                Assert.True(keyboard.Visible);
                App.Click(Get<Control>(keyboard, "btnClose"));
                Assert.False(keyboard.Visible);
            }
        }

        static Form OpenShade(App app, string modeButton)
        {
            // The shade menu button reacts to mouse down, which opens the ucScreenShadeDia
            // chooser.
            App.Call(MenuButton(app, "rbScreenShade"), "OnMouseDown", App.Mouse(new Point(5, 5)));
            App.Click(Get<Control>(app.Field<UCScreenShade>("ucScreenShadeDia"), modeButton));
            // Pumps messages so the mask is shown before it is returned.
            App.Pump(100);
            return app.Field<Form>("formSpotlightMask");
        }

        static void CloseShade(App app, Form mask, string button)
        {
            // A close button must hide the mask and bring the tools form back.
            App.Click(mask.Controls[button]);
            Assert.False(mask.Visible);
            Assert.True(app.Field<Form>("formTools").Visible);
        }

        /// <summary>A drag on a handle of the mask; its handlers read the screen cursor.</summary>
        static void DragHandle(Form mask, string handle, Point from, Point to)
        {
            Control control = mask.Controls[handle];
            Cursor.Position = from;
            App.Call(control, "OnMouseDown", App.Mouse(from));
            Cursor.Position = to;
            App.Call(control, "OnMouseMove", App.Mouse(to));
            App.Call(control, "OnMouseUp", App.Mouse(to));
        }

        static T Get<T>(object owner, string name) => (T)App.Get(owner, name);

        static Control MenuButton(App app, string name) => Get<Control>(app.Field<IWBMainMenu>("iwbMenu"), name);

        /// <summary>
        /// Pixels of the mask picture are compared at screen coordinates.
        /// </summary>
        static int Pixel(Form mask, int x, int y) => ((Bitmap)((PictureBox)mask.Controls["pbSpotlight"]).Image).GetPixel(x, y).ToArgb();

        /// <summary>
        /// Color.FromName turns the file name back into the colour PictureFolder filled it with;
        /// for example Blue.png gives Blue.
        /// </summary>
        static int ColourOf(ListViewItem item) => Color.FromName(Path.GetFileNameWithoutExtension((string)item.Tag)).ToArgb();

        /// <summary>
        /// (5,5) lies inside every generated picture, as each is 40 by 30.
        /// </summary>
        static int Colour(object owner, string pictureBox) => ((Bitmap)Get<PictureBox>(owner, pictureBox).Image).GetPixel(5, 5).ToArgb();

        static string PictureFolder(params Color[] colours)
        {
            string folder = Path.Combine(Path.GetTempPath(), "ToolsTests pictures"); // outside the save folder
            // Deleting first leaves only this call's pictures, so counts and indexes are exact.
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            for (int i = 0; i < colours.Length; i++)
                using (var picture = new Bitmap(40, 30))
                {
                    // Each picture is one flat colour, so any pixel identifies it.
                    using (Graphics g = Graphics.FromImage(picture)) g.Clear(colours[i]);
                    picture.Save(Path.Combine(folder, colours[i].Name + ".png"));
                }
            return folder;
        }

        /// <summary>Opens the viewer from the menu and picks the folder, if any, in its folder dialog.</summary>
        static UCPhotoViewer OpenViewer(App app, string folder)
        {
            App.Click(MenuButton(app, "btnPhotoViewer"));
            UCPhotoViewer viewer = app.Field<UCPhotoViewer>("ucPhotoViewer");
            Assert.True(viewer.Visible);
            // With no folder the viewer keeps the folder it opened with.
            if (folder == null) return viewer;
            // The reply is set up before the click, as the folder dialog blocks until closed; the
            // DialogForm's owner field holds the FolderBrowserDialog whose SelectedPath is set.
            Answer("DialogForm", dialog => Get<FolderBrowserDialog>(dialog, "owner").SelectedPath = folder);
            // btnChangeDir_Click is called directly with the viewer as sender.
            App.Call(viewer, "btnChangeDir_Click", viewer, EventArgs.Empty);
            // Pumps so the viewer can load the chosen folder's pictures.
            App.Pump(500);
            return viewer;
        }

        static void Answer(string formType, Action<Form> step)
        {
            // A WinForms timer still ticks in a modal dialog's message loop, so it reaches a
            // dialog the test thread is blocked on.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Matched by type name only; while no such form is open, each tick returns and
                // polling goes on every 200 ms.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == formType);
                if (form == null) return;
                // Stopped before the step so it runs once even if the form stays open for a while.
                timer.Stop();
                step(form);
                // Setting DialogResult on a modal form closes it and returns OK to its caller.
                form.DialogResult = DialogResult.OK;
            };
            timer.Start();
        }

        /// <summary>Clicks import, then an item of its menu: posted, as no timer ticks in Mono's menu loop.</summary>
        static void Import(UCPhotoViewer viewer, int item)
        {
            Control import = Get<Control>(viewer, "btnImport");
            ContextMenu menu = import.ContextMenu;
            // The thread is started before the click, because the click enters the menu loop and
            // does not return until an item is chosen.
            new System.Threading.Thread(() =>
            {
                // Waits 500 ms so the menu is open before the press is posted.
                System.Threading.Thread.Sleep(500);
                import.BeginInvoke((Action)(() =>
                {
                    // Item bounds are relative to the menu window Wnd, so they are turned into a
                    // screen point 5 pixels inside the item.
                    Rectangle bounds = Get<Rectangle>(menu.MenuItems[item], "bounds");
                    Point at = Get<Control>(menu, "Wnd").PointToScreen(new Point(bounds.X + 5, bounds.Y + 5));
                    // Mouse down and up at that point go to the menu's tracker as a click on the
                    // item.
                    App.Call(App.Get(menu, "tracker"), "OnMouseDown", App.Mouse(at));
                    App.Call(App.Get(menu, "tracker"), "OnMouseUp", App.Mouse(at));
                }));
            }).Start();
            App.Click(import);
        }

        /// <summary>Select part, then "create new" in the copy panel: the folder-name box and the keyboard.</summary>
        static Keyboardcontrol OpenNewFolderDialog(App app)
        {
            App.Click(MenuButton(app, "btnSelectPart"));
            app.Drag(new Point(100, 100), new Point(300, 250));
            // Index 0 opens the new-folder dialog, which brings up the keyboard.
            Get<ComboBox>(app.Field<UCCopyItems>("ucCopyItems"), "cbSaving").SelectedIndex = 0;
            UCKeyboard keyboard = app.Field<UCKeyboard>("ucKeyboard");
            Assert.True(keyboard.Visible);
            // Typed keys only reach the folder-name box once formTools is the active form.
            GiveFocus(app.Field<Form>("formTools"));
            return Get<Keyboardcontrol>(keyboard, "keyboardcontrol1");
        }

        [DllImport("libX11")]
        static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);

        /// <summary>X input focus to a form, as a window manager gives it; SendKeys types into the active form.</summary>
        static void GiveFocus(Form form)
        {
            // Mono's X11 back end keeps its display handle in a private static field, read here by
            // reflection.
            Type x11 = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            XSetInputFocus((IntPtr)x11.GetField("DisplayHandle", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null), form.Handle, 2, IntPtr.Zero);
            App.Pump(200);
            // ActiveForm must then be this form, or typed keys would go elsewhere.
            Assert.Same(form, Form.ActiveForm);
        }

        /// <summary>Left-clicks keys of the on-screen keyboard, found by what they send unshifted.</summary>
        static void Press(Keyboardcontrol keyboard, params string[] keys)
        {
            foreach (string name in keys)
            {
                // Keys are matched on their Normal field; First throws when no key has that text.
                object key = Get<IEnumerable>(keyboard, "keys").Cast<object>().First(k => (string)k.GetType().GetField("Normal").GetValue(k) == name);
                RectangleF bounds = (RectangleF)App.Call(keyboard, "GetKeyBounds", key);
                // Only a mouse down is sent, 5 pixels inside the key's bounds.
                App.Call(keyboard, "OnMouseDown", App.Mouse(new Point((int)bounds.X + 5, (int)bounds.Y + 5)));
                // 60 ms of pumping lets the key's output be handled before the next press.
                App.Pump(60);
            }
        }
    }
}
