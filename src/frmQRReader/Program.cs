/*
 * Enables visual styles and runs the frmQRReader screen-capture form as the main window until it
 * closes.
 */
using System;
using System.Windows.Forms;

namespace QRReader {
    /// <summary>
    /// アプリケーションのエントリポイント
    /// </summary>
    static class Program {
        /// <summary>
        /// スクリーンキャプチャ用フォームを起動する
        /// </summary>
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.Run(new frmQRReader());
        }
    }
}
