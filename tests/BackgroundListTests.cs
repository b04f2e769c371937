/*
 * Checks how IWBBackgroundList numbers the desktop, the mouse layer and the whiteboard pages, how
 * adding, removing and choosing pages moves the current background, and that a page holds its own
 * copy of a thumbnail. The tests share the "desktop" collection, so they never run alongside the
 * other desktop tests.
 */
using iwb;
using Xunit;

namespace Tests
{
    [Collection("desktop")]
    public class BackgroundListTests
    {
        [Fact]
        public void LayersAndPagesKeepTheirOwnKeys()
        {
            var list = new IWBBackgroundList();
            Assert.Equal(BACKGROUND_MODE.DESKTOP, list.CurrentBkgnd.Mode);
            Assert.Equal(list.DesktopKeyNumber, list.CurrentBkgnd.BkgndNum);
            list.SetCurrentBkgnd(BACKGROUND_MODE.MOUSE);
            // Each background mode keeps its own key: the test expects 1 for the mouse layer and 3
            // for the first whiteboard page, and switching modes does not renumber them.
            Assert.Equal(1, list.CurrentBkgnd.BkgndNum);
            list.SetCurrentBkgnd(BACKGROUND_MODE.WHITEBOARD);
            Assert.Equal(3, list.CurrentBkgnd.BkgndNum);
            Assert.Equal(1, list.GetWhiteBoardCount());
        }

        [Fact]
        public void AddedPagesGoLastAndTheWhiteboardReturnsToTheLastPageUsed()
        {
            var list = new IWBBackgroundList();
            list.SetCurrentBkgnd(BACKGROUND_MODE.WHITEBOARD);
            list.AddWhiteBoard(true);
            list.AddWhiteBoard(true);
            // The two new pages get the next keys after the first page, and the last one added
            // becomes current.
            Assert.Equal(new[] { 3, 4, 5 }, list.GetWhiteBoradList().ConvertAll(p => p.BkgndNum));
            Assert.Equal(5, list.CurrentBkgnd.BkgndNum);
            list.SetCurrentBkgnd(BACKGROUND_MODE.DESKTOP);
            // Going to the desktop and back must return to page 5, the last page used, not to the
            // first page.
            list.SetCurrentBkgnd(BACKGROUND_MODE.WHITEBOARD);
            Assert.Equal(5, list.CurrentBkgnd.BkgndNum);
        }

        [Fact]
        public void RemovingAPageMovesToThePageBeforeAndNeverLeavesNone()
        {
            var list = new IWBBackgroundList();
            list.SetCurrentBkgnd(BACKGROUND_MODE.WHITEBOARD);
            list.AddWhiteBoard(true);
            list.AddWhiteBoard(true);
            // Choosing the middle page, key 4, first means the removal below takes that page and
            // not the last one.
            list.wbPageByIWBBkgnd(list.GetWhiteBoradList()[1]);
            list.RemoveWhiteboard();
            Assert.Equal(new[] { 3, 5 }, list.GetWhiteBoradList().ConvertAll(p => p.BkgndNum));
            Assert.Equal(3, list.CurrentBkgnd.BkgndNum);
            // Removing the two remaining pages must not leave the whiteboard empty: a fresh page
            // with the next key, 6, takes their place.
            list.RemoveWhiteboard();
            list.RemoveWhiteboard();
            Assert.Equal(1, list.GetWhiteBoardCount());
            Assert.Equal(6, list.CurrentBkgnd.BkgndNum);
        }

        [Fact]
        public void ChoosingACopiedPageMakesThatPageCurrent()
        {
            var list = new IWBBackgroundList();
            list.AddWhiteBoard(true);
            var copies = list.GetDeepCopyWhiteBoradList();
            // The deep copy gives new page objects, so choosing by a copy must find the list's own
            // page rather than make the copy current.
            Assert.NotSame(list.GetWhiteBoradList()[0], copies[0]);
            Assert.Equal(1, list.wbPageByIWBBkgnd(copies[0]));
            Assert.Same(list.GetWhiteBoradList()[0], list.CurrentBkgnd);
        }

        [Fact]
        public void APageKeepsItsOwnCopyOfTheDrawing()
        {
            var page = new IWBBackground(3, BACKGROUND_MODE.WHITEBOARD);
            using (var drawing = new System.Drawing.Bitmap(4, 4))
            {
                page.Thumbnail = drawing;
                // Drawing on the bitmap after it was set must not reach the page; a new 4 by 4
                // bitmap is transparent, so ARGB 0 shows the page's copy was untouched.
                drawing.SetPixel(0, 0, System.Drawing.Color.Red);
            }
            // Disposing what the getter returned must leave the page's thumbnail readable for the
            // next read.
            using (var shown = page.Thumbnail) { }
            Assert.Equal(0, page.Thumbnail.GetPixel(0, 0).ToArgb());
        }
    }
}
