/*
 * Drives frmQRReader through a subclass that calls its protected OnLoad, OnMouseDown, OnMouseMove,
 * OnMouseUp and OnKeyDown directly, so each test simulates loading, dragging and key presses
 * without real input. Select presses, drags and releases over an area while a timer closes the
 * modal form that the release opens and keeps its caption. The tests check the overlay's look, how
 * the selection label grows, the clipboard after reading two QR codes, the failure path and
 * closing on Escape.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZXing;
using ZXing.QrCode;

namespace QRReader {
    /// <summary>
    /// 各ジョブのテスト(フォームのイベント接続を通して操作する)
    /// </summary>
    public class JobTests {
        class Overlay : frmQRReader {
            public Label Area => (Label)Controls["lblSelectArea"];
            public void Start() => OnLoad(EventArgs.Empty);
            public void Down(int x, int y) => OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            public void Hover(MouseButtons b, int x, int y) => OnMouseMove(new MouseEventArgs(b, 0, x, y, 0));
            public void Up(int x, int y) => OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            public void Key(Keys k) => OnKeyDown(new KeyEventArgs(k));
        }

        //フォームを表示して範囲を選択し、表示されたメッセージボックスのタイトルを返す
        static string Select(Overlay form, Rectangle area) {
            string caption = null;
            // The timer is started before the release because a modal form blocks Up until it
            // closes; a WinForms timer still ticks inside that modal loop, so it records the
            // caption and closes the form, letting Up return. If no modal form appears, caption
            // stays null.
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) => {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (box != null) { caption = box.Text; box.Close(); timer.Stop(); }
            };
            timer.Start();
            form.Down(area.Left, area.Top);
            form.Hover(MouseButtons.Left, area.Right, area.Bottom);
            form.Up(area.Right, area.Bottom);
            timer.Dispose();
            return caption;
        }

        [Fact]
        public void StartOpensOverlayWithLabelByPointer() {
            using (var form = new Overlay()) {
                form.Start();
                Assert.Equal(FormWindowState.Maximized, form.WindowState);
                Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
                Assert.Equal(0.3, form.Opacity);
                Assert.Equal(Color.Silver, form.BackColor);
                Assert.Equal(Color.White, form.Area.BackColor);
                // The label starts one pixel right of and below the pointer, so a pointer at (100,
                // 200) puts it at (101, 201).
                Assert.Equal(new Point(Control.MousePosition.X + 1, Control.MousePosition.Y + 1), form.Area.Location);
            }
        }

        [Fact]
        public void DragGrowsLabelFromPressPoint() {
            using (var form = new Overlay()) {
                form.Start();
                form.Hover(MouseButtons.None, 50, 60);
                // Moving with no button held does not move the label under the pointer.
                Assert.False(form.Area.Bounds.Contains(50, 60));
                form.Down(50, 60);
                form.Hover(MouseButtons.Left, 150, 100);
                // A press at (50, 60) and a drag to (150, 100) give width 150 - 50 = 100 and
                // height 100 - 60 = 40.
                Assert.Equal(new Rectangle(50, 60, 100, 40), form.Area.Bounds);
                //上や左へのドラッグ、押した位置へ戻した場合も空でない範囲になる
                form.Down(150, 100);
                form.Hover(MouseButtons.Left, 50, 60);
                // Dragging up and left from (150, 100) to (50, 60) gives the same rectangle, so
                // the label's origin is the smaller corner.
                Assert.Equal(new Rectangle(50, 60, 100, 40), form.Area.Bounds);
                form.Hover(MouseButtons.Left, 150, 100);
                // Returning to the press point leaves a 1x1 label there rather than an empty one.
                Assert.Equal(new Rectangle(150, 100, 1, 1), form.Area.Bounds);
            }
        }

        [Fact]
        public void ReadCopiesSortedCodesAndCloses() {
            var writer = new BarcodeWriter { Format = BarcodeFormat.QR_CODE, Options = new QrCodeEncodingOptions { Width = 200, Height = 200 } };
            var image = new Bitmap(500, 240);
            using (var g = Graphics.FromImage(image)) {
                g.Clear(Color.White);
                g.DrawImage(writer.Write("zeta"), 20, 20);
                g.DrawImage(writer.Write("alpha"), 280, 20);
            }
            var form = new Overlay();
            form.Show();
            using (var codes = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Location = Point.Empty, Size = image.Size, BackgroundImage = image, TopMost = true }) {
                codes.Show();
                // Pumps messages for about a second so the image form is painted on screen before
                // the capture.
                for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                Assert.Equal("Success!", Select(form, new Rectangle(0, 0, 500, 240)));
            }
            // "zeta" is drawn on the left but "alpha" comes first, so the decoded texts are sorted
            // and joined with no separator.
            Assert.Equal("alphazeta", Clipboard.GetText());
            // A successful read disposes the form, which is why it is not in a using block.
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void NothingReadableWarnsAndStays() {
            using (var form = new Overlay()) {
                form.Show();
                Assert.Equal("Error", Select(form, new Rectangle(10, 10, 100, 100)));
                // After a failed read the label is back to 1x1 and the overlay stays open for
                // another try.
                Assert.Equal(new Size(1, 1), form.Area.Size);
                Assert.False(form.IsDisposed);
            }
        }

        [Fact]
        public void EscapeCloses() {
            var form = new Overlay();
            form.Show();
            form.Key(Keys.Escape);
            // Escape closes and disposes the overlay.
            Assert.True(form.IsDisposed);
        }
    }
}
