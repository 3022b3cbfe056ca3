/*
 * Hosts a native timeline window inside a WinForms control. A Win32Control fills the whole area,
 * Win32Ctrl passes the native control through to it, and every resize asks Windows to repaint that
 * native window.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Dynamic;
using System.Windows.Forms;

using melveLia.Heroglyph.UI.Productions;

namespace melveLia.Heroglyph.UI.Controls
{
    public class TimelinePageControl : UserControl
    {
        /// <summary>
        /// Win32 call that marks a window's area for repainting; a zero rect pointer means the
        /// whole client area, and bErase asks for the background to be erased as well.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private static extern bool InvalidateRect(System.IntPtr hWnd, System.IntPtr lpRect, bool bErase);


        #region Windows フォーム デザイナで生成されたコード

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.win32Control = new Win32Control();
            this.SuspendLayout();
            // 
            // win32Control
            // 
            this.win32Control.BackColor = System.Drawing.Color.Black;
            this.win32Control.Dock = DockStyle.Fill;
            this.win32Control.Location = new System.Drawing.Point(0, 0);
            this.win32Control.Margin = new Padding(0);
            this.win32Control.Name = "win32Control";
            this.win32Control.Size = new System.Drawing.Size(508, 150);
            this.win32Control.TabIndex = 0;
            this.win32Control.Text = "timlineWin32Control";
            this.win32Control.Win32Ctrl = null;
            // 
            // timelinePageControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.win32Control);
            this.Margin = new Padding(0);
            this.Name = "TimelinePageControl";
            this.Size = new System.Drawing.Size(508, 150);
            this.ResumeLayout(false);

        }

        #endregion

        private Win32Control win32Control;

        #endregion

        public TimelinePageControl()
        {
            InitializeComponent();
            // Replaces the text the designer code assigned, after InitializeComponent has run.
            win32Control.Text = "Timeline";
        }

        public melveLiaIntuiUiV1.IWin32Control Win32Ctrl
        {
            [DebuggerStepThrough]
            get { return win32Control.Win32Ctrl; }
            set { win32Control.Win32Ctrl = value; }
        }

        public WindowManager WindowManager
        {
            set
            {
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            InvalidateTimline();
        }

        void InvalidateTimline()
        {
            // Skips repainting while no native control is attached, as right after
            // InitializeComponent sets Win32Ctrl to null.
            if (Win32Ctrl != null)
            {
                IntPtr hwnd = Win32Ctrl.GetHwnd();
                InvalidateRect(hwnd, IntPtr.Zero, true);
            }
        }
    }
}
