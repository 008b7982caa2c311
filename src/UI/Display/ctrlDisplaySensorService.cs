/*
 * A sensor service page with buttons for factory reset, help, and starting and stopping the
 * alignment aid, plus a hidden locator indication combo box. The constructor binds each of these
 * to a device variable by name. After initialisation the page subscribes to label updates for the
 * stop-alignment message and the device name, and keeps both in fields. When the page is about to
 * be hidden and the stop button is visible, it asks the user to confirm. OK writes the stop
 * button's value; Cancel keeps the page shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SELBERO.PF.UDCGS.Dtm;
using SELBERO.BaseUI;
using SELBERO.BaseUI.GenericControl;
using System.Runtime.InteropServices;
using SELBERO.BaseUI.Classes;
using SELBERO.BaseUI.General;
using SELBERO.PF.BaseUi.UI.Display;

namespace SELBERO.PF.UDCGS.UI.Display
{
    [ComVisible(false)]
    public class ctrlDisplaySensorService : ctrlBaseDisplayControl
    {
        #region Fields

        /// <summary>
        /// Set only by UIDatatItem_Update. It stays null until the first label update for its
        /// variable arrives.
        /// </summary>
        string m_MsgAlignmentAid;
        string m_DeviceName;

        #endregion

        private BaseButton btResetToFactoryDefaults;
        private BaseButton btHelp;
        private BaseButton btStartAlignmentAid;
        /// <summary>
        /// Start and stop share location (22,44), so they overlap. This class never sets their
        /// visibility, and PrepareSetInvisible reads the stop button's visibility as the sign that
        /// the alignment aid is active.
        /// </summary>
        private BaseButton btStopAlignmentAid;
        private System.Windows.Forms.Panel panelData;
        private SELBERO.PF.UDCGS.UI.Controls.ctrlDTMVariableControl ctrlVarLocatorIndication;

        public ctrlDisplaySensorService() : base(VAR.MenuSensorService.ToString())
        {
            InitializeComponent();

            HelpContextId = "html\\SensorService.html";

            btHelp.VariableName = VAR.ButtonContextHelp.ToString();
            btHelp.Click += new EventHandler(btHelp_Click);

            btResetToFactoryDefaults.VariableName = VAR.ButtonRestoreFactorySettings.ToString();
            btStartAlignmentAid.VariableName = VAR.ButtonStartAlignmentAid.ToString();
            btStopAlignmentAid.VariableName = VAR.ButtonStopAlignmentAid.ToString();
            // The stop button uses the start button's variable name as its help anchor, so the two
            // share one anchor.
            btStopAlignmentAid.HelpAnchor = VAR.ButtonStartAlignmentAid.ToString();
            ctrlVarLocatorIndication.VariableName = VAR.VarLocatorIndication.ToString();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDisplaySensorService));
            this.ctrlVarLocatorIndication = new SELBERO.PF.UDCGS.UI.Controls.ctrlDTMVariableControl();
            this.btResetToFactoryDefaults = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btHelp = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btStartAlignmentAid = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btStopAlignmentAid = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.panelData = new System.Windows.Forms.Panel();
            this.panelData.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctrlVarLocatorIndication
            // 
            this.ctrlVarLocatorIndication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarLocatorIndication.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarLocatorIndication.Location = new System.Drawing.Point(1, 84);
            this.ctrlVarLocatorIndication.Name = "ctrlVarLocatorIndication";
            this.ctrlVarLocatorIndication.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.All;
            this.ctrlVarLocatorIndication.ShowToBeWrittenState = false;
            this.ctrlVarLocatorIndication.Size = new System.Drawing.Size(382, 26);
            this.ctrlVarLocatorIndication.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.Always;
            this.ctrlVarLocatorIndication.TabIndex = 0;
            this.ctrlVarLocatorIndication.Text = "#LocatorIndication#";
            this.ctrlVarLocatorIndication.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ComboBox;
            this.ctrlVarLocatorIndication.Visible = false;
            this.ctrlVarLocatorIndication.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediate;
            // 
            // btResetToFactoryDefaults
            // 
            this.btResetToFactoryDefaults.Location = new System.Drawing.Point(22, 9);
            this.btResetToFactoryDefaults.Name = "btResetToFactoryDefaults";
            this.btResetToFactoryDefaults.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btResetToFactoryDefaults.Size = new System.Drawing.Size(246, 25);
            this.btResetToFactoryDefaults.TabIndex = 150;
            this.btResetToFactoryDefaults.TabStop = false;
            this.btResetToFactoryDefaults.Text = "#ResetToFactoryDefaults#";
            this.btResetToFactoryDefaults.UseVisualStyleBackColor = true;
            this.btResetToFactoryDefaults.ValueColor = System.Drawing.Color.Empty;
            // 
            // btHelp
            // 
            this.btHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
            this.btHelp.LabelUsage = SELBERO.BaseUI.enumLabelUsage.ImageLeft;
            this.btHelp.Location = new System.Drawing.Point(355, 2);
            this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btHelp.Name = "btHelp";
            this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btHelp.Size = new System.Drawing.Size(33, 33);
            this.btHelp.TabIndex = 151;
            this.btHelp.TabStop = false;
            this.btHelp.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // btStartAlignmentAid
            // 
            this.btStartAlignmentAid.Location = new System.Drawing.Point(22, 44);
            this.btStartAlignmentAid.Name = "btStartAlignmentAid";
            this.btStartAlignmentAid.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btStartAlignmentAid.Size = new System.Drawing.Size(246, 25);
            this.btStartAlignmentAid.TabIndex = 152;
            this.btStartAlignmentAid.TabStop = false;
            this.btStartAlignmentAid.Text = "#StartAlignmentAid#";
            this.btStartAlignmentAid.UseVisualStyleBackColor = true;
            this.btStartAlignmentAid.ValueColor = System.Drawing.Color.Empty;
            // 
            // btStopAlignmentAid
            // 
            this.btStopAlignmentAid.Location = new System.Drawing.Point(22, 44);
            this.btStopAlignmentAid.Name = "btStopAlignmentAid";
            this.btStopAlignmentAid.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btStopAlignmentAid.Size = new System.Drawing.Size(246, 25);
            this.btStopAlignmentAid.TabIndex = 153;
            this.btStopAlignmentAid.TabStop = false;
            this.btStopAlignmentAid.Text = "#StopAlignmentAid#";
            this.btStopAlignmentAid.UseVisualStyleBackColor = true;
            this.btStopAlignmentAid.ValueColor = System.Drawing.Color.Empty;
            // 
            // panelData
            // 
            this.panelData.Controls.Add(this.btResetToFactoryDefaults);
            this.panelData.Controls.Add(this.btStopAlignmentAid);
            this.panelData.Controls.Add(this.btStartAlignmentAid);
            this.panelData.Controls.Add(this.btHelp);
            this.panelData.Controls.Add(this.ctrlVarLocatorIndication);
            this.panelData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelData.Location = new System.Drawing.Point(0, 1);
            this.panelData.Name = "panelData";
            this.panelData.Size = new System.Drawing.Size(391, 130);
            this.panelData.TabIndex = 168;
            // 
            // ctrlDisplaySensorService
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScroll = true;
            this.Controls.Add(this.panelData);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ctrlDisplaySensorService";
            this.Size = new System.Drawing.Size(391, 131);
            this.Controls.SetChildIndex(this.panelData, 0);
            this.panelData.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        protected override void OnInitialised()
        {
            base.OnInitialised();
            // Only the Label attribute of the online dataset is subscribed. Both callbacks land in
            // the same handler, which tells them apart by variable name.
            DisplayManager.AddUIDataItem(enumDataset.Online, VAR.MsgStopAlignmentAid.ToString(), UIDatatItem_Update, new enumVarAttribute[] { enumVarAttribute.Label });
            DisplayManager.AddUIDataItem(enumDataset.Online, VAR.VarDeviceName.ToString(), UIDatatItem_Update, new enumVarAttribute[] { enumVarAttribute.Label });
        }

        /// <summary>
        /// Returning false vetoes hiding the page. The base result is kept unless the user cancels
        /// the alignment-aid prompt.
        /// </summary>
        public override bool PrepareSetInvisible()
        {
            bool ret = base.PrepareSetInvisible();
            if (ret)
            {
                // Check, if device is in alignment aid mode
                if (btStopAlignmentAid.Visible)
                {
                    // The cached message and device name are used as the text and caption.
                    if (MessageBox.Show(this, m_MsgAlignmentAid, m_DeviceName,
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        btStopAlignmentAid.WriteValue();
                    }
                    else
                    {
                        ret = false;
                    }
                }
            }
            return ret;
        }

        void UIDatatItem_Update(UIDataItem item, enumVarAttribute attribute)
        {
            if (!IsDisposed)
            {
                // Calls from another thread are queued to the UI thread with BeginInvoke. They
                // re-enter this method there and then take the else branch.
                if (InvokeRequired)
                {
                    BeginInvoke(new SELBERO.BaseUI.General.Action<UIDataItem, enumVarAttribute>(UIDatatItem_Update), item, attribute);
                }
                else
                {
                    // Updates for any other variable name are ignored.
                    if (item.VariableName == VAR.MsgStopAlignmentAid.ToString())
                        m_MsgAlignmentAid = item.Label;
                    else if (item.VariableName == VAR.VarDeviceName.ToString())
                        m_DeviceName = item.Label;
                }
            }
        }
    }
}
