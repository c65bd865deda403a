using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Silmoon.Windows.Forms;
using System.Net;
using System.IO;
using Silmoon;
using Silmoon.Threading;

namespace DraroMex.Tools
{
    /// <summary>
    /// Signs into the registrar's control panel with a domain, password and image verification
    /// code.
    /// </summary>
    public class DomainAutoModifyNameServerForm : ScrollForm
    {
        private IContainer components = null;
        private string rnd = "";

        public DomainAutoModifyNameServerForm()
        {
            InitializeComponent();
            // Fetches the login page during construction, so a network failure or an unexpected
            // page throws before the form is shown.
            string source = get("https://diy.hichina.com/cgi-bin/login");
            // Takes the text between "sImage?Rand=" and the next "\"/>"; if the page lacks the
            // marker, index 1 is out of range and throws.
            rnd = source.Split(new string[] { "sImage?Rand=", "\"/>" }, StringSplitOptions.None)[1];
            // The image must be requested with the same Rand value that is posted at login, so the
            // code typed matches this session.
            pictureBox1.ImageLocation = "https://diy.hichina.com/cgi-bin/sImage?Rand=" + rnd;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // User input is escaped for form encoding; Rand is sent as read from the page.
            string args = "Rand=" + rnd + "&Domain=" + Uri.EscapeDataString(ctlDomainTextBox.Text) + "&Password=" + Uri.EscapeDataString(ctlPasswordTextBox.Text) + "&Scode=" + Uri.EscapeDataString(ctlValidateCodeTextBox.Text) + "&x=0&y=0";
            post("https://diy.hichina.com/cgi-bin/login", args);
        }

        private string post(string url, string data)
        {
            string result = "";
            WebRequest req = WebRequest.Create(url);
            req.Method = "Post";
            req.ContentType = "application/x-www-form-urlencoded";
            ((HttpWebRequest)req).UserAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1; Trident/4.0; QQDownload 626; SLCC2; .NET CLR 2.0.50727; .NET CLR 3.5.30729; .NET CLR 3.0.30729; Media Center PC 6.0)";
            byte[] bs = System.Text.Encoding.UTF8.GetBytes(data);
            req.ContentLength = bs.Length;
            Stream stream = req.GetRequestStream();
            stream.Write(bs, 0, bs.Length);
            stream.Close();
            WebResponse res = req.GetResponse();
            // Throws if the response carries no Set-Cookie header.
            MessageBox.Show(res.Headers["Set-Cookie"].ToString());
            StreamReader sr = new StreamReader(res.GetResponseStream());
            result = sr.ReadToEnd();
            return result;
        }

        private string get(string url)
        {
            string result = "";
            using (WebClient wc = new WebClient())
            {
                wc.Headers.Add("User-Agent", "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1; Trident/4.0; QQDownload 626; SLCC2; .NET CLR 2.0.50727; .NET CLR 3.5.30729; .NET CLR 3.0.30729; Media Center PC 6.0)");
                // The page is decoded as UTF-8 whatever charset the server declares.
                result = System.Text.Encoding.UTF8.GetString(wc.DownloadData(url));
            }
            return result;
        }

        #region UI
        private TextBox ctlDomainTextBox;
        private Button button1;
        private PictureBox pictureBox1;
        private TextBox ctlValidateCodeTextBox;
        private TextBox textBox3;
        private TextBox ctlPasswordTextBox;

        private void InitializeComponent()
        {
            this.ctlDomainTextBox = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ctlValidateCodeTextBox = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.ctlPasswordTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // ctlDomainTextBox
            // 
            this.ctlDomainTextBox.Location = new System.Drawing.Point(40, 22);
            this.ctlDomainTextBox.Name = "ctlDomainTextBox";
            this.ctlDomainTextBox.Size = new System.Drawing.Size(153, 21);
            this.ctlDomainTextBox.TabIndex = 0;
            this.ctlDomainTextBox.Text = "sample-domain.example";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(341, 22);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(115, 48);
            this.button1.TabIndex = 1;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.ImageLocation = "http://diy.hichina.com/cgi-bin/sImage";
            this.pictureBox1.Location = new System.Drawing.Point(275, 49);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(60, 21);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // ctlValidateCodeTextBox
            // 
            this.ctlValidateCodeTextBox.Location = new System.Drawing.Point(40, 49);
            this.ctlValidateCodeTextBox.Name = "ctlValidateCodeTextBox";
            this.ctlValidateCodeTextBox.Size = new System.Drawing.Size(229, 21);
            this.ctlValidateCodeTextBox.TabIndex = 3;
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(32, 90);
            this.textBox3.Multiline = true;
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(424, 260);
            this.textBox3.TabIndex = 4;
            // 
            // ctlPasswordTextBox
            // 
            this.ctlPasswordTextBox.Location = new System.Drawing.Point(199, 22);
            this.ctlPasswordTextBox.Name = "ctlPasswordTextBox";
            this.ctlPasswordTextBox.Size = new System.Drawing.Size(136, 21);
            this.ctlPasswordTextBox.TabIndex = 5;
            this.ctlPasswordTextBox.Text = "PASSWORD_PLACEHOLDER";
            this.ctlPasswordTextBox.UseSystemPasswordChar = true;
            // 
            // DomainAutoModifyNameServerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(496, 362);
            this.Controls.Add(this.ctlPasswordTextBox);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.ctlValidateCodeTextBox);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.ctlDomainTextBox);
            this.Name = "DomainAutoModifyNameServerForm";
            this.Text = "DomainAutoModifyNameServerForm";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
