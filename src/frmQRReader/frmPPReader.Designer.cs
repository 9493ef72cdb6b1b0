using System;

namespace QRReader {
    /// <summary>
    /// スクリーンキャプチャフォーム
    /// </summary>
    partial class frmQRReader {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblSelectArea;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmQRReader));
            this.lblSelectArea = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // lblSelectArea
            // 
            this.lblSelectArea.BackColor = System.Drawing.Color.White;
            this.lblSelectArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblSelectArea, "lblSelectArea");
            this.lblSelectArea.Name = "lblSelectArea";
            this.toolTip1.SetToolTip(this.lblSelectArea, resources.GetString("lblSelectArea.ToolTip"));
            // 
            // frmScreenCopy
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.Controls.Add(this.lblSelectArea);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "frmScreenCopy";
            this.Opacity = 0.3D;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmScreenCopy_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmScreenCopy_KeyDown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmScreenCopy_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmScreenCopy_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.frmScreenCopy_MouseUp);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
