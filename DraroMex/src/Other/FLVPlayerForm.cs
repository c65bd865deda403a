/*
 * Opens a fixed-size window filled by a WebBrowser control, captions it with the given title and
 * navigates to the given address.
 */
#region

using System;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace DraroMex.Other
{
    public class FLVPlayerForm : Form
    {
        public FLVPlayerForm(string title, string url)
        {
            InitializeComponent();
            Text = title;
            // The Uri constructor throws for a null or malformed string, so a bad address fails
            // while the form is being built.
            webBrowser1.Url = new Uri(url);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            webBrowser1 = new System.Windows.Forms.WebBrowser();
            SuspendLayout();
            // 
            // webBrowser1
            // 
            webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            webBrowser1.Location = new System.Drawing.Point(0, 0);
            webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            webBrowser1.Name = "webBrowser1";
            webBrowser1.Size = new System.Drawing.Size(542, 422);
            webBrowser1.TabIndex = 0;
            webBrowser1.Url = new Uri("", UriKind.Relative);
            // 
            // FLVPlayerForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(542, 422);
            Controls.Add(webBrowser1);
            Name = "FLVPlayerForm";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "少女时代 - 闪亮新世界(又名：再次重逢的世界)";
            ResumeLayout(false);
        }

        #region Init
        private IContainer components = null;
        private WebBrowser webBrowser1;
        #endregion
    }
}
