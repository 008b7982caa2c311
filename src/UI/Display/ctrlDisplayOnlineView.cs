/*
 * Online-view display panel showing a device logo, a distance text and three output-state LEDs for
 * air, single and double. The constructor builds the child controls, then binds each one to a
 * Dtm.VAR entry through its VariableName and sets the help page. The help button hands off to the
 * base help routine.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SELBERO.BaseUI.GenericControl;
using SELBERO.PF.BaseUi.UI.Controls;
using SELBERO.PF.UDCGS.Dtm;

namespace SELBERO.PF.UDCGS.UI.Display
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ctrlDisplayOnlineView: BaseDisplayControl
	{
		/// <summary>
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private SELBERO.BaseUI.GenericControl.BasePictureBox picLogo;
		private SELBERO.BaseUI.GenericControl.BaseLabel lblDistance;
		private SELBERO.PF.BaseUi.UI.Controls.ctrlLED ctrlLEDAir;
		private SELBERO.PF.BaseUi.UI.Controls.ctrlLED ctrlLEDSingle;
		private SELBERO.PF.BaseUi.UI.Controls.ctrlLED ctrlLEDDouble;
		private SELBERO.BaseUI.GenericControl.BaseButton btHelp;
		/// <summary>
		/// 建構函式
		/// </summary>
		public ctrlDisplayOnlineView() : base(VAR.MenuOnlineView.ToString(), false)
		{
			// This must run first, because it creates the child controls that the following
			// assignments use.
			InitializeComponent();
			BorderColor = Color.FromArgb(220, 234, 236);
		   
			// This replaces the empty VariableName left by the designer code with the bound
			// variable.
			picLogo.VariableName = Dtm.VAR.PictureDeviceLogo.ToString();
			lblDistance.VariableName = Dtm.VAR.VarDistanceText.ToString();
			ctrlLEDAir.VariableName = Dtm.VAR.VarOutputStateAir.ToString();
			ctrlLEDSingle.VariableName = Dtm.VAR.VarOutputStateSingle.ToString();
			ctrlLEDDouble.VariableName = Dtm.VAR.VarOutputStateDouble.ToString();
			HelpContextId = "html\\OnlineView.html";
			btHelp.Click += new System.EventHandler(this.btHelp_Click);
		}

		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit dispose, never from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 元件設計工具產生的程式碼
		/// <summary>
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDisplayOnlineView));
			this.picLogo = new SELBERO.BaseUI.GenericControl.BasePictureBox();
			this.lblDistance = new SELBERO.BaseUI.GenericControl.BaseLabel();
			this.btHelp = new SELBERO.BaseUI.GenericControl.BaseButton();
			this.ctrlLEDAir = new SELBERO.PF.BaseUi.UI.Controls.ctrlLED();
			this.ctrlLEDSingle = new SELBERO.PF.BaseUi.UI.Controls.ctrlLED();
			this.ctrlLEDDouble = new SELBERO.PF.BaseUi.UI.Controls.ctrlLED();
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// picLogo
			// 
			this.picLogo.LabelUsage = SELBERO.BaseUI.enumLabelUsage.Inherit;
			this.picLogo.Location = new System.Drawing.Point(42, 0);
			this.picLogo.Name = "picLogo";
			this.picLogo.Size = new System.Drawing.Size(113, 113);
			this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picLogo.TabIndex = 0;
			this.picLogo.TabStop = false;
			this.picLogo.UseValidity = true;
			this.picLogo.VariableName = "";
			// 
			// lblDistance
			// 
			this.lblDistance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblDistance.Dataset = SELBERO.BaseUI.enumDataset.Online;
			this.lblDistance.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDistance.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.Transparent;
			this.lblDistance.Location = new System.Drawing.Point(3, 116);
			this.lblDistance.Name = "lblDistance";
			this.lblDistance.Size = new System.Drawing.Size(140, 22);
			this.lblDistance.TabIndex = 14;
			this.lblDistance.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblDistance.UseMnemonic = false;
			this.lblDistance.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Normal;
			// 
			// btHelp
			// 
			this.btHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btHelp.BackColor = System.Drawing.Color.White;
			this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
			this.btHelp.LabelUsage = SELBERO.BaseUI.enumLabelUsage.Button;
			this.btHelp.Location = new System.Drawing.Point(178, 0);
			this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btHelp.Name = "btHelp";
			this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
			this.btHelp.Size = new System.Drawing.Size(33, 33);
			this.btHelp.TabIndex = 148;
			this.btHelp.TabStop = false;
			this.btHelp.UseVisualStyleBackColor = false;
			this.btHelp.ValueColor = System.Drawing.SystemColors.Control;
			// 
			// ctrlLEDAir
			// 
			this.ctrlLEDAir.BackColor = System.Drawing.Color.Transparent;
			this.ctrlLEDAir.Dataset = SELBERO.BaseUI.enumDataset.Online;
			this.ctrlLEDAir.Location = new System.Drawing.Point(149, 116);
			this.ctrlLEDAir.Name = "ctrlLEDAir";
			this.ctrlLEDAir.Rectangular = true;
			this.ctrlLEDAir.ShowBorder = false;
			this.ctrlLEDAir.Size = new System.Drawing.Size(18, 22);
			this.ctrlLEDAir.TabIndex = 149;
			this.ctrlLEDAir.TabStop = false;
			this.ctrlLEDAir.Value = 0;
			// 
			// ctrlLEDSingle
			// 
			this.ctrlLEDSingle.BackColor = System.Drawing.Color.Transparent;
			this.ctrlLEDSingle.Dataset = SELBERO.BaseUI.enumDataset.Online;
			this.ctrlLEDSingle.Location = new System.Drawing.Point(170, 116);
			this.ctrlLEDSingle.Name = "ctrlLEDSingle";
			this.ctrlLEDSingle.Rectangular = true;
			this.ctrlLEDSingle.ShowBorder = false;
			this.ctrlLEDSingle.Size = new System.Drawing.Size(18, 22);
			this.ctrlLEDSingle.TabIndex = 150;
			this.ctrlLEDSingle.TabStop = false;
			this.ctrlLEDSingle.Value = 0;
			// 
			// ctrlLEDDouble
			// 
			this.ctrlLEDDouble.BackColor = System.Drawing.Color.Transparent;
			this.ctrlLEDDouble.Dataset = SELBERO.BaseUI.enumDataset.Online;
			this.ctrlLEDDouble.Location = new System.Drawing.Point(191, 116);
			this.ctrlLEDDouble.Name = "ctrlLEDDouble";
			this.ctrlLEDDouble.Rectangular = true;
			this.ctrlLEDDouble.ShowBorder = false;
			this.ctrlLEDDouble.Size = new System.Drawing.Size(18, 22);
			this.ctrlLEDDouble.TabIndex = 151;
			this.ctrlLEDDouble.TabStop = false;
			this.ctrlLEDDouble.Value = 0;
			// 
			// ctrlDisplayOnlineView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.ctrlLEDDouble);
			this.Controls.Add(this.ctrlLEDSingle);
			this.Controls.Add(this.ctrlLEDAir);
			this.Controls.Add(this.btHelp);
			this.Controls.Add(this.lblDistance);
			this.Controls.Add(this.picLogo);
			this.Name = "ctrlDisplayOnlineView";
			this.Size = new System.Drawing.Size(212, 140);
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 按下 Help 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btHelp_Click(object sender, EventArgs e)
		{
			// This hands the request to the base control's help display.
			ShowHelp();
		}

	}
}
