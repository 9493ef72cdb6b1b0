/*
 * Lets the user drag a rectangle over this maximized, borderless, 30%-opaque form, captures the
 * screen under that rectangle and decodes any QR codes in it with ZXing. The Load handler places
 * the selection label by the cursor and routes the label's mouse events to the form's handlers.
 * MouseDown records the drag origin in mousePoint, MouseMove stretches the label between that
 * origin and the cursor, and MouseUp captures and decodes. On success the text goes to the
 * clipboard and the form closes; on failure the label shrinks so the user can select again. Escape
 * closes the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ZXing;
using ZXing.Common;
using System.Linq;

namespace QRReader {
    /// <summary>
    /// スクリーンキャプチャ用フォーム
    /// </summary>
    public partial class frmQRReader : Form  {
        //ドラッグ操作開始位置取得用(クリック位置)
        private Point mousePoint;

        /// <summary>
        /// フォームコンストラクタ
        /// </summary>
        public frmQRReader() {
            InitializeComponent();
        }

        /// <summary>
        /// 選択用ラベル位置をカーソル直下へセットする
        /// </summary>
        private void frmScreenCopy_Load(object sender, EventArgs e) {
            // MousePosition is in screen coordinates; the label starts one pixel right of and
            // below the cursor.
            lblSelectArea.Top = MousePosition.Y + 1;
            lblSelectArea.Left = MousePosition.X + 1;
            //ラベルにもイベントを生成しないと、フォーム上のラベルコントロールの位置で想定と異なる動き方をするのでここにも記述する
            lblSelectArea.MouseDown += frmScreenCopy_MouseDown;
            lblSelectArea.MouseMove += frmScreenCopy_MouseMove;
            lblSelectArea.MouseUp += frmScreenCopy_MouseUp;
        }

        /// <summary>
        /// クリックされた記点位置でラベルをセットする(ドラッグ開始位置)
        /// </summary>
        private void frmScreenCopy_MouseDown(object sender, MouseEventArgs e) {
            //左ボタンが押された場合のみ作動
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left) {
                //ドラッグ操作開始位置取得
                mousePoint = new Point(e.X, e.Y);
                lblSelectArea.Top = e.Y;
                lblSelectArea.Left = e.X;
            }
        }

        /// <summary>
        /// ボタンを押しながら移動している場合はドラッグ開始位置との差分を求めてラベルのサイズを変更する
        /// </summary>
        private void frmScreenCopy_MouseMove(object sender, MouseEventArgs e) {
            //ドラッグによって、現在位置にラベルの領域を拡大する(選択領域)
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left) {
                // Min and Abs let the drag go in any direction; for example, origin (100,50) and
                // cursor (60,80) give Left 60, Top 50, Width 40, Height 30.
                lblSelectArea.Left = Math.Min(e.X, mousePoint.X);
                lblSelectArea.Top = Math.Min(e.Y, mousePoint.Y);
                // Max keeps the label at least 1×1 when the cursor returns to the origin.
                lblSelectArea.Width = Math.Max(1, Math.Abs(e.X - mousePoint.X));
                lblSelectArea.Height = Math.Max(1, Math.Abs(e.Y - mousePoint.Y));
            } else {
                //左ボタンが押されていなければドラッグ開始位置にラベルを移動
                mousePoint = new Point(e.X, e.Y);
                // With no button held, the origin follows the cursor, so the next press starts
                // from here.
                lblSelectArea.Top = e.Y + 1;
                lblSelectArea.Left = e.X + 1;
            }
        }

        /// <summary>
        /// ドラッグが終了したらクリップボードにコピーしてアプリケーション終了
        /// </summary>
        private void frmScreenCopy_MouseUp(object sender, MouseEventArgs e) {
            //選択区域があればコピー
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left) {
                //ラベルの色を背面色(透過処理)にして、選択領域を表示しない
                TransparencyKey = lblSelectArea.BackColor;

                //MSDNはCopyImage
                Bitmap bmp = new Bitmap(lblSelectArea.Width, lblSelectArea.Height);
                var graphics = Graphics.FromImage(bmp);
                // The transparency key matches the label's white, so the selected area is
                // see-through and the capture holds what lies beneath it.
                graphics.CopyFromScreen(new Point(lblSelectArea.Left, lblSelectArea.Top), new Point(0, 0), bmp.Size);
                graphics.Dispose();

                // An empty string means no QR code was decoded, which selects the retry branch
                // below.
                string ret = getQRCode(bmp);
                if (!"".Equals(ret)) {
                    Clipboard.SetText(ret);
                    MessageBox.Show("値をクリップボードに格納しました。\n値：" + ret,"Success!",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                    Close();
                }else {
                    MessageBox.Show("値が読み取れませんでした。再度、選択してください。", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Shrinking the label hides the old selection while the form stays open.
                    lblSelectArea.Width = 1; lblSelectArea.Height = 1;
                }
            }
        }

        /// <summary>
        /// Escキー押下時にフォーム終了
        /// </summary>
        private void frmScreenCopy_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape) {
                this.Close();
            }
        }

        /// <summary>
        /// Returns "" when DecodeMultiple yields null. Otherwise it sorts the decoded texts and
        /// joins them with no separator, so codes reading "B" and "A" give "AB".
        /// </summary>
        private string getQRCode(Bitmap bmp) {
            var reader = new BarcodeReader() {
                Options = new DecodingOptions {
                    TryHarder = true
                    , PossibleFormats = new[] { BarcodeFormat.QR_CODE }.ToList()
                }
            };

            var result = reader.DecodeMultiple(bmp);

            string ret = "";
            if (result != null) {
                string[] arr = result.Select(x => x.Text).OrderBy(x => x).ToArray();
                foreach (string s in arr) {
                    ret += s;
                }
            }
            return ret;
        }

    }
}
