/*
 * Drives the scroll bar, group box, text note and stroke recogniser through the same calls their
 * panels make, reaching private members through App's reflection helpers. Each check compares
 * pixel positions, colours or button states the control itself produces.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading.Tasks;
using System.Windows.Forms;
using com.dormetro.toolkit.recognize;
using iwb;
using iwb.IWBComponent;
using Xunit;

namespace Tests
{
    /// <summary>The program's own controls and helpers, driven as the panels that hold them drive them.</summary>
    [Collection("desktop")]
    public class ControlsTests
    {
        [Fact]
        public void ScrollBarThumbFollowsTheValueAndADragWithoutTravelEnds()
        {
            var bar = new IWBScrollBar { Orientation = Orientation.Vertical, Size = new Size(20, 200), Minimum = 10, Maximum = 20 };
            // With Minimum at 10, that value puts the thumb at the very top.
            bar.Value = 10;
            Assert.Equal(0, Thumb(bar).Y);
            bar.Value = 15;
            Assert.Equal(90, Thumb(bar).Y); // half of the 180 pixels the thumb can travel

            var across = new IWBScrollBar { Orientation = Orientation.Horizontal, Size = new Size(200, 20), Maximum = 10, ImgThumb = new Bitmap(10, 10) };
            across.Value = 10;
            across.Value = 10; // the second placement has the picture's size
            // Value 10 is the Maximum, so the 10-pixel thumb sits at the far end, 200 - 10 = 190,
            // and is centred across the 20-pixel bar at y 5.
            Assert.Equal(new Point(190, 5), Thumb(across).Location);

            var full = new IWBScrollBar { Orientation = Orientation.Vertical, Size = new Size(20, 20), Maximum = 10 };
            // The drag runs on a worker thread so that a drag which never ends fails after five
            // seconds instead of hanging the test run.
            Task drag = Task.Run(() =>
            {
                App.Call(full, "OnMouseDown", App.Mouse(new Point(10, 10)));
                App.Call(full, "OnMouseMove", App.Mouse(new Point(10, 15)));
            });
            Assert.True(drag.Wait(5000), "drag of a thumb as long as the bar");
            // With no room to travel, the drag leaves the value at 0.
            Assert.Equal(0, full.Value);
        }

        [Fact]
        public void GroupBoxDrawsItsBorderAroundItselfWhenPartlyRepainted()
        {
            using (var box = new IWBGroupBox { Size = new Size(100, 60), BackColor = Color.White })
            using (var picture = new Bitmap(100, 60))
            using (Graphics g = Graphics.FromImage(picture))
            {
                g.Clear(Color.White);
                // The clip rectangle stays clear of the left edge, yet column 0 must still turn
                // black, so the border follows the box's own size and not the area being
                // repainted.
                App.Call(box, "OnPaint", new PaintEventArgs(g, new Rectangle(40, 30, 20, 20)));
                Assert.Equal(Color.Black.ToArgb(), picture.GetPixel(0, 40).ToArgb());
                Assert.Equal(Color.White.ToArgb(), picture.GetPixel(40, 40).ToArgb());
            }
        }

        [Fact]
        public void TextNoteTakesALabelsColoursAndSizeAndANewNoteStartsAtTheSmallestSize()
        {
            using (var note = new IWBTextbox())
            {
                var label = new Label { Text = "a", ForeColor = Color.White, BackColor = Color.Black, Font = new Font("Arial", 28) };
                note.setText(label);
                Assert.Equal(Color.White, note.TextForeColor);
                Assert.Equal(Color.Black, note.TextBackColor);
                // At 28 points the plus button turns off, while 20 points leaves both buttons on.
                Assert.False(Button(note, "btnFontSizePlus").Enabled);

                label.Font = new Font("Arial", 20);
                note.setText(label);
                Assert.True(Button(note, "btnFontSizePlus").Enabled && Button(note, "btnFontSizeMinus").Enabled);

                label.Font = new Font("Arial", 28);
                note.setText(label);
                note.showTextbox();
                // showTextbox resets the font to 12 points, the smallest, so only plus remains
                // enabled.
                Assert.Equal(12, note.TextFont.Size);
                Assert.True(Button(note, "btnFontSizePlus").Enabled);
                Assert.False(Button(note, "btnFontSizeMinus").Enabled);
            }
        }

        [Fact]
        public void AStraightStrokeAwayFromTheOriginIsRecognisedAsOneLine()
        {
            var segments = new List<GraphicsPath>();
            // Six segments run end to end from x 100 to 700 along y 300, away from the origin, and
            // must join into one path ending at (700, 300).
            for (int x = 100; x < 700; x += 100)
            {
                var segment = new GraphicsPath();
                segment.AddLine(x, 300, x + 100, 300);
                segments.Add(segment);
            }
            List<GraphicsPath> shape = GraphPathParser.parseRecognize(segments);
            Assert.Single(shape);
            Assert.Equal(new PointF(700, 300), shape[0].GetLastPoint());
        }

        /// <summary>
        /// rectThumb is private, so it is read by name through App.Get.
        /// </summary>
        static Rectangle Thumb(IWBScrollBar bar) => (Rectangle)App.Get(bar, "rectThumb");

        static Control Button(IWBTextbox note, string name) => (Control)App.Get(note, name);
    }
}
