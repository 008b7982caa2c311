/*
 * A prompt shown when the DTM parameters differ from the device parameters, offering upload,
 * download, cancel and help. The three action buttons share one click handler. Each button carries
 * its choice in its Tag, which is written to the connect up/download variable in the online
 * dataset under the display manager's write menu, and then the UI closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using SELBERO.BaseUI;
using SELBERO.BaseUI.GenericControl;
using SELBERO.PF.UDCGS.Dtm;
using SELBERO.PF.BaseUi.UI.Display;

namespace SELBERO.PF.UDCGS.UI.Display
{
    [ComVisible(false)]
    public class ctrlDisplayUpDownload : ctrlBaseDisplayControl
    {
        #region Fields
        /// <summary>
        /// Required designer variable.
        ///</summary>
        private System.ComponentModel.Container components;
        private BaseButton btUpload;
        private BaseLabel lblComment;
        private BaseButton btDownload;
        private Panel panelButtons;
        private BaseButton btHelp;
        private BaseButton btCancel;
        #endregion

        #region Constructors

        public ctrlDisplayUpDownload()
            : base(VAR.DisplayConnectUpDownload.ToString())
        {
            InitializeComponent();

            HelpContextId = "html\\ParameterMatching.html";

            btHelp.VariableName = VAR.ButtonContextHelp.ToString();
            btHelp.Click += new EventHandler(btHelp_Click);

            btCancel.VariableName = VAR.LabelCancel.ToString();
            // The tag is an empty string rather than null, so Cancel still passes the Tag check in
            // btOK_Click: it writes the empty tag and then closes.
            btCancel.Tag = "";

            // This replaces the "ButtonDiscard" name set in InitializeComponent, which has already
            // run.
            btDownload.VariableName = VAR.LabelConnectDownload.ToString();
            btDownload.Tag = "DOWNLOAD";

            btUpload.VariableName = VAR.LabelConnectUpload.ToString();
            btUpload.Tag = "UPLOAD";

            btCancel.Click += new EventHandler(btOK_Click);
            btDownload.Click += new EventHandler(btOK_Click);
            btUpload.Click += new EventHandler(btOK_Click);

            lblComment.VariableName = VAR.LabelConnectUpDownload.ToString();
        }

        #endregion // Constructors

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctrlDisplayUpDownload));
            this.btUpload = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btCancel = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.lblComment = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.btDownload = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.btHelp = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // btUpload
            // 
            this.btUpload.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            this.btUpload.HelpContextId = null;
            this.btUpload.Location = new System.Drawing.Point(82, 7);
            this.btUpload.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btUpload.Name = "btUpload";
            this.btUpload.OnlyLabelObserver = true;
            this.btUpload.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btUpload.Size = new System.Drawing.Size(171, 28);
            this.btUpload.TabIndex = 148;
            this.btUpload.Text = "#Read data from device#";
            this.btUpload.UseHandling = false;
            this.btUpload.ValueColor = System.Drawing.SystemColors.Control;
            this.btUpload.VariableName = "ButtonDiscard";
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            this.btCancel.HelpContextId = null;
            this.btCancel.Location = new System.Drawing.Point(437, 7);
            this.btCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btCancel.Name = "btCancel";
            this.btCancel.OnlyLabelObserver = true;
            this.btCancel.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btCancel.Size = new System.Drawing.Size(171, 28);
            this.btCancel.TabIndex = 149;
            this.btCancel.Text = "#Cancel#";
            this.btCancel.UseHandling = false;
            this.btCancel.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // lblComment
            // 
            this.lblComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblComment.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComment.Location = new System.Drawing.Point(0, 1);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(611, 51);
            this.lblComment.TabIndex = 150;
            this.lblComment.Text = "#The Dtm parameter are different from the device parameters.#";
            this.lblComment.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblComment.UseMnemonic = false;
            this.lblComment.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediate;
            // 
            // btDownload
            // 
            this.btDownload.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            this.btDownload.HelpContextId = null;
            this.btDownload.Location = new System.Drawing.Point(260, 7);
            this.btDownload.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btDownload.Name = "btDownload";
            this.btDownload.OnlyLabelObserver = true;
            this.btDownload.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btDownload.Size = new System.Drawing.Size(171, 28);
            this.btDownload.TabIndex = 151;
            this.btDownload.Text = "#Write data to device#";
            this.btDownload.UseHandling = false;
            this.btDownload.ValueColor = System.Drawing.SystemColors.Control;
            this.btDownload.VariableName = "ButtonDiscard";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btHelp);
            this.panelButtons.Controls.Add(this.btCancel);
            this.panelButtons.Controls.Add(this.btDownload);
            this.panelButtons.Controls.Add(this.btUpload);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 52);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(611, 41);
            this.panelButtons.TabIndex = 152;
            // 
            // btHelp
            // 
            this.btHelp.HelpContextId = null;
            this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
            this.btHelp.LabelUsage = SELBERO.BaseUI.enumLabelUsage.ImageLeft;
            this.btHelp.Location = new System.Drawing.Point(3, 4);
            this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btHelp.Name = "btHelp";
            this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btHelp.Size = new System.Drawing.Size(33, 33);
            this.btHelp.TabIndex = 157;
            this.btHelp.TabStop = false;
            this.btHelp.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // ctrlDisplayUpDownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScroll = true;
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.panelButtons);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ctrlDisplayUpDownload";
            this.Size = new System.Drawing.Size(611, 93);
            this.Controls.SetChildIndex(this.panelButtons, 0);
            this.Controls.SetChildIndex(this.lblComment, 0);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region Events
        private void btOK_Click(object sender, EventArgs e)
        {
            SELBERO.BaseUI.GenericControl.BaseButton button = sender as SELBERO.BaseUI.GenericControl.BaseButton;
            // A sender that is not a BaseButton, or has a null Tag, does nothing and the UI stays
            // open.
            if (button != null && button.Tag != null)
            {
                WriteVariable(enumDataset.Online,
                    DisplayManager.WriteMenuName, VAR.VarConnectUpdownload.ToString(), button.Tag.ToString());
                // The UI closes only after the choice has been written.
                DisplayManager.CloseUI();
            }
        }
        #endregion // Events
    }
}
