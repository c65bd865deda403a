using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Silmoon;
using Silmoon.Windows.Win32;
using System.Xml;
using DraroMex.Common;
using DraroMex.MainApp;
using Silmoon.Windows;
using Silmoon.Windows.Forms;

namespace DraroMex.DNSPodServ
{
    /// <summary>
    /// Borderless, top-most popup that adds a dynamic DNS item or edits the one whose Marking
    /// matches; it writes into the manager form's shared XmlDocument and leaves saving to that
    /// form.
    /// </summary>
    public class DynamicDNSAddForm : ScrollForm
    {
        private string _marking;
        private DynamicDNSManagerForm _ddmf;
        private XmlNode _node;
        private XmlDocument xmlDoc;

        /// <summary>
        /// An empty or null marking means "add"; any other value means "edit the item with this
        /// Marking". The form shows itself, so callers must not call Show again.
        /// </summary>
        public DynamicDNSAddForm(string marking, DynamicDNSManagerForm ddmf)
        {
            _marking = marking;
            _ddmf = ddmf;
            // The same XmlDocument instance as the manager form, so every edit here is visible
            // there without copying.
            xmlDoc = _ddmf.xmlDoc;
            InitializeComponent();
            Show();
        }

        private void DynamicDNSAddForm_Load(object sender, EventArgs e)
        {
            // Opens at the cursor so the popup appears next to where it was invoked.
            Location = new Point(MousePosition.X, MousePosition.Y);
            ctlDomainCombo.DataSource = _ddmf.domains;
            if (!string.IsNullOrEmpty(_marking))
            {
                // Assumes Record/Dynamic/Items exists; a missing element gives a null and throws
                // here.
                XmlElement Dynamic = xmlDoc["Record"]["Dynamic"]["Items"];
                foreach (XmlNode DynamicItem in Dynamic.ChildNodes)
                {
                    // Items without a Marking attribute are skipped rather than failing the
                    // lookup.
                    if (DynamicItem.Attributes["Marking"] != null)
                        if (DynamicItem.Attributes["Marking"].Value == _marking)
                        {
                            _node = DynamicItem;
                            ctlHostTextBox.Text = DynamicItem.Attributes["Host"].Value;
                            // With no domain list loaded, the item's own domain is added so the
                            // DropDownList combo can still show it; a DropDownList ignores Text
                            // values that are not in its items.
                            if (ctlDomainCombo.Items.Count == 0)
                                ctlDomainCombo.Items.Add(DynamicItem.Attributes["Domain"].Value);
                            ctlDomainCombo.Text = DynamicItem.Attributes["Domain"].Value;
                            // The network is always shown as the first entry, not read from the
                            // item.
                            ctlNetworkCombo.Text = "默认";
                            if (ctlNetworkCombo.Text == "") ctlNetworkCombo.Text = "默认";
                            ctlTypeCombo.Text = DynamicItem.Attributes["Type"].Value;
                            ctlEnableCheckBox.Checked = DynamicItem.Attributes["Enable"].Value.StringToBool();
                        }
                }
            }
            else
            {
                // Defaults for a new item: first network entry and an A record.
                ctlNetworkCombo.Text = "默认";
                ctlTypeCombo.Text = "A";
            }
        }

        #region UI
        private IContainer components = null;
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

        #region Windows 窗体设计器生成的代码

        private Button ctlCloseButton;
        private TextBox ctlHostTextBox;
        private ComboBox ctlDomainCombo;
        private ComboBox ctlTypeCombo;
        private ComboBox ctlNetworkCombo;
        private Button ctlSubmitButton;
        private CheckBox ctlEnableCheckBox;

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ctlCloseButton = new System.Windows.Forms.Button();
            this.ctlHostTextBox = new System.Windows.Forms.TextBox();
            this.ctlDomainCombo = new System.Windows.Forms.ComboBox();
            this.ctlTypeCombo = new System.Windows.Forms.ComboBox();
            this.ctlNetworkCombo = new System.Windows.Forms.ComboBox();
            this.ctlSubmitButton = new System.Windows.Forms.Button();
            this.ctlEnableCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // ctlCloseButton
            // 
            this.ctlCloseButton.BackColor = System.Drawing.Color.Red;
            this.ctlCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ctlCloseButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ctlCloseButton.Location = new System.Drawing.Point(490, 3);
            this.ctlCloseButton.Name = "ctlCloseButton";
            this.ctlCloseButton.Size = new System.Drawing.Size(37, 22);
            this.ctlCloseButton.TabIndex = 6;
            this.ctlCloseButton.TabStop = false;
            this.ctlCloseButton.Text = "取消";
            this.ctlCloseButton.UseVisualStyleBackColor = false;
            this.ctlCloseButton.Click += new System.EventHandler(this.ctlCloseButton_Click);
            // 
            // ctlHostTextBox
            // 
            this.ctlHostTextBox.Location = new System.Drawing.Point(12, 14);
            this.ctlHostTextBox.Name = "ctlHostTextBox";
            this.ctlHostTextBox.Size = new System.Drawing.Size(99, 21);
            this.ctlHostTextBox.TabIndex = 1;
            // 
            // ctlDomainCombo
            // 
            this.ctlDomainCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctlDomainCombo.FormattingEnabled = true;
            this.ctlDomainCombo.Location = new System.Drawing.Point(117, 14);
            this.ctlDomainCombo.Name = "ctlDomainCombo";
            this.ctlDomainCombo.Size = new System.Drawing.Size(137, 20);
            this.ctlDomainCombo.TabIndex = 2;
            // 
            // ctlTypeCombo
            // 
            this.ctlTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctlTypeCombo.FormattingEnabled = true;
            this.ctlTypeCombo.Items.AddRange(new object[] {
            "A",
            "MX",
            "NS"});
            this.ctlTypeCombo.Location = new System.Drawing.Point(336, 15);
            this.ctlTypeCombo.Name = "ctlTypeCombo";
            this.ctlTypeCombo.Size = new System.Drawing.Size(70, 20);
            this.ctlTypeCombo.TabIndex = 4;
            // 
            // ctlNetworkCombo
            // 
            this.ctlNetworkCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctlNetworkCombo.FormattingEnabled = true;
            this.ctlNetworkCombo.Items.AddRange(new object[] {
            "默认",
            "电信",
            "联通",
            "教育网",
            "搜索引擎",
            "移动",
            "铁通",
            "国外",
            "百度",
            "Google",
            "有道",
            "必应",
            "搜搜",
            "搜狗"});
            this.ctlNetworkCombo.Location = new System.Drawing.Point(260, 14);
            this.ctlNetworkCombo.Name = "ctlNetworkCombo";
            this.ctlNetworkCombo.Size = new System.Drawing.Size(70, 20);
            this.ctlNetworkCombo.TabIndex = 3;
            // 
            // ctlSubmitButton
            // 
            this.ctlSubmitButton.BackColor = System.Drawing.Color.Cyan;
            this.ctlSubmitButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ctlSubmitButton.Location = new System.Drawing.Point(490, 26);
            this.ctlSubmitButton.Name = "ctlSubmitButton";
            this.ctlSubmitButton.Size = new System.Drawing.Size(37, 22);
            this.ctlSubmitButton.TabIndex = 5;
            this.ctlSubmitButton.TabStop = false;
            this.ctlSubmitButton.Text = "确定";
            this.ctlSubmitButton.UseVisualStyleBackColor = false;
            this.ctlSubmitButton.Click += new System.EventHandler(this.ctlSubmitButton_Click);
            // 
            // ctlEnableCheckBox
            // 
            this.ctlEnableCheckBox.AutoSize = true;
            this.ctlEnableCheckBox.Checked = true;
            this.ctlEnableCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ctlEnableCheckBox.Location = new System.Drawing.Point(413, 17);
            this.ctlEnableCheckBox.Name = "ctlEnableCheckBox";
            this.ctlEnableCheckBox.Size = new System.Drawing.Size(72, 16);
            this.ctlEnableCheckBox.TabIndex = 7;
            this.ctlEnableCheckBox.Text = "马上启用";
            this.ctlEnableCheckBox.UseVisualStyleBackColor = true;
            // 
            // DynamicDNSAddForm
            // 
            this.AcceptButton = this.ctlSubmitButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.CancelButton = this.ctlCloseButton;
            this.ClientSize = new System.Drawing.Size(534, 50);
            this.Controls.Add(this.ctlEnableCheckBox);
            this.Controls.Add(this.ctlSubmitButton);
            this.Controls.Add(this.ctlNetworkCombo);
            this.Controls.Add(this.ctlTypeCombo);
            this.Controls.Add(this.ctlDomainCombo);
            this.Controls.Add(this.ctlHostTextBox);
            this.Controls.Add(this.ctlCloseButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DynamicDNSAddForm";
            this.Opacity = 0.8;
            this.ShowInTaskbar = false;
            this.Text = "DynamicDNSAddForm";
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.DynamicDNSAddForm_Deactivate);
            this.Load += new System.EventHandler(this.DynamicDNSAddForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion

        /// <summary>
        /// Cancel closes without touching the document.
        /// </summary>
        private void ctlCloseButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Losing focus closes the popup with Abort, so clicking elsewhere discards the input.
        /// </summary>
        private void DynamicDNSAddForm_Deactivate(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Abort;
            Close();
        }

        private void ctlSubmitButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(_marking))
            {
                XmlNode Item = xmlDoc.CreateNode(XmlNodeType.Element, "Item", "");
                XmlAttribute Host = xmlDoc.CreateAttribute("Host");
                XmlAttribute Domain = xmlDoc.CreateAttribute("Domain");
                XmlAttribute Type = xmlDoc.CreateAttribute("Type");
                XmlAttribute Network = xmlDoc.CreateAttribute("Network");
                XmlAttribute TTL = xmlDoc.CreateAttribute("TTL");
                XmlAttribute Marking = xmlDoc.CreateAttribute("Marking");
                XmlAttribute Enable = xmlDoc.CreateAttribute("Enable");
                Host.Value = ctlHostTextBox.Text;
                // An empty host is stored as "@".
                if (string.IsNullOrEmpty(Host.Value)) Host.Value = "@";
                Domain.Value = ctlDomainCombo.Text;
                Type.Value = ctlTypeCombo.Text;
                Network.Value = ctlNetworkCombo.Text;
                TTL.Value = "20";
                // Marking is a random hex id such as 4096 -> "0x1000" up to 65534 -> "0xfffe"
                // (Next's upper bound is exclusive); uniqueness against existing items is not
                // checked.
                Marking.Value = "0x" + new Random().Next(4096, 65535).ToString("x");
                // Stored as "True"/"False", the form read back through StringToBool.
                Enable.Value = ctlEnableCheckBox.Checked.ToString();

                Item.Attributes.Append(Host);
                Item.Attributes.Append(Domain);
                Item.Attributes.Append(Type);
                Item.Attributes.Append(Network);
                Item.Attributes.Append(TTL);
                Item.Attributes.Append(Marking);
                Item.Attributes.Append(Enable);

                // Appends to the shared document only; the manager's modified flag tells it there
                // is something to save.
                xmlDoc["Record"]["Dynamic"]["Items"].AppendChild(Item);
                _ddmf.modified = true;
            }
            else
            {
                XmlElement Dynamic = xmlDoc["Record"]["Dynamic"]["Items"];
                foreach (XmlNode DynamicItem in Dynamic.ChildNodes)
                {
                    if (DynamicItem.Attributes["Marking"] != null)
                        if (DynamicItem.Attributes["Marking"].Value == _marking)
                        {
                            // Unlike the add path, an empty host is written as empty here, not
                            // "@". TTL and Marking are left unchanged.
                            DynamicItem.Attributes["Host"].Value = ctlHostTextBox.Text;
                            DynamicItem.Attributes["Domain"].Value = ctlDomainCombo.Text;
                            DynamicItem.Attributes["Network"].Value = ctlNetworkCombo.Text;
                            DynamicItem.Attributes["Type"].Value = ctlTypeCombo.Text;
                            DynamicItem.Attributes["Enable"].Value = ctlEnableCheckBox.Checked.ToString();
                            _ddmf.modified = true;
                        }
                }

            }
            _ddmf.UpdateListView();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Makes the borderless form draggable by its body.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // A left-button press is rewritten as a non-client press on the caption area, so
                // Windows starts a window move.
                case 0x201:
                    m.Msg = 0xA1;
                    m.LParam = IntPtr.Zero;
                    m.WParam = new IntPtr(0x02);
                    break;
            }
            base.WndProc(ref m);
        }
    }
}
