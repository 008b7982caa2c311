/*
 * Hosts the COM-visible parameter screen: the designer code builds a header, a menu tree, an
 * online view, a stack of hidden pages and a button row. The constructor binds header and buttons
 * to variable names, Init then gives each tree node its label and page, and node selection decides
 * through BeforeSelect which page is visible. The field m_Page is the state these steps share.
 */
using System;
using System.Windows.Forms;
using SELBERO.PF.UDCGS.Dtm;
using SELBERO.PF.BaseUi.UI.Controls;
using System.Runtime.InteropServices;
using SELBERO.BaseUI.Container;
using SELBERO.BaseUI.GenericControl;
using SELBERO.PF.UDCGS.UI.Display;

namespace SELBERO.PF.UDCGS.UI.Container
{
    /// <summary>
    /// The parameter function (100): the header, a navigation tree over the pages in the order of
    /// the print tree, the online view, and the buttons for upload, download, save, load, print
    /// and help. Leaving a page asks it first; a page that says no stays shown.
    /// </summary>
    [Guid(DtmConsts.CGUI_CLASSID_CONFIGURATION),
    ComVisible(true),
    ProgId("PFDDE3377UDCDtm.ConfigurationControl")]
    public class ConfigurationControl : FDTBaseContainerControl
    {

        #region Fields
        private ctrlHeaderControl ctrlHeaderControl;
        private Panel panelNavigation;
        private TreeView tvMenu;
        private ctrlDisplayOnlineView ctrlDisplayOnlineView;
        private Panel panelPages;
        private ctrlDisplaySensorInformation ctrlDisplaySensorInformation;
        private ctrlDisplaySensorOutputConfiguration ctrlDisplaySensorOutputConfiguration;
        private ctrlDisplaySensorConfigurationThreshold ctrlDisplaySensorConfigurationThreshold;
        private ctrlDisplaySensorConfigurationTeachIn ctrlDisplaySensorConfigurationTeachIn;
        private ctrlDisplaySensorConfigurationEvaluation ctrlDisplaySensorConfigurationEvaluation;
        private ctrlDisplaySensorConfigurationSychronisation ctrlDisplaySensorConfigurationSychronisation;
        private ctrlDisplaySensorConfigurationLocalControls ctrlDisplaySensorConfigurationLocalControls;
        private ctrlDisplayInformationSensor ctrlDisplayInformationSensor;
        private ctrlDisplaySensorObservationTrend ctrlDisplaySensorObservationTrend;
        private ctrlDisplaySensorAnalysis ctrlDisplaySensorAnalysis;
        private ctrlDisplaySensorService ctrlDisplaySensorService;
        private Panel panelButtons;
        private BaseButton btUpload;
        private BaseButton btDownload;
        private BaseButton btSaveData;
        private BaseButton btLoadData;
        private BaseButton btPrint;
        private BaseButton btHelp;
        /// <summary>
        /// Page now shown; null until Init selects the first node, so that first switch asks no
        /// page for leave.
        /// </summary>
        private BaseDisplayControl m_Page;
        private System.ComponentModel.Container components;
        #endregion

        #region ComRegister
        /// <summary>
        /// Runs when the assembly is registered for COM and hands registration to the container
        /// base.
        /// </summary>
        [ComRegisterFunction]
        private static void ComRegister(Type t)
        {
            FDTGuiContainerControl.ComRegisterGui(t);
        }

        [ComUnregisterFunction]
        private static void ComUnregister(Type t)
        {
            FDTGuiContainerControl.ComUnregisterGui(t);
        }
        #endregion // ComRegister

        public ConfigurationControl()
        {
            // Must come before the assignments below, since they use the controls it creates.
            InitializeComponent();

            BackColor = DtmConsts.CCOLOR_DEFBACKCOLOR;

            SetWriteMenu(VAR.ControlParameter.ToString());
            VariableHelpfile = VAR.VarHelpFile.ToString();

            ctrlHeaderControl.VariableDeviceFamily = VAR.LabelDeviceFamily.ToString();
            ctrlHeaderControl.VariableDeviceName = VAR.VarDeviceName.ToString();

            btUpload.VariableName = VAR.ButtonUpload.ToString();
            btDownload.VariableName = VAR.ButtonDownload.ToString();
            btSaveData.VariableName = VAR.ButtonSaveData.ToString();
            btLoadData.VariableName = VAR.ButtonLoadData.ToString();
            btPrint.VariableName = VAR.ButtonPrint.ToString();
            btHelp.VariableName = VAR.ButtonHelp.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer
        /// <summary>
        /// WinForms docks the last-added control first, so the header (top) and button row (bottom)
        /// take their space before the navigation panel (left), and panelPages fills the rest; each
        /// page fills panelPages and starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("#Sensor information#");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("#Output configuration#");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("#Outputs#", new System.Windows.Forms.TreeNode[] {
            treeNode2});
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("#Thresholds#");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("#Teach-in#");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("#Evaluation#");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("#Synchronization#");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("#Local controls#");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("#Sensor configuration#", new System.Windows.Forms.TreeNode[] {
            treeNode4,
            treeNode5,
            treeNode6,
            treeNode7,
            treeNode8});
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("#Information sensor#");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("#Observation trend#");
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("#Analysis#");
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("#Service#");
            this.ctrlHeaderControl = new SELBERO.PF.BaseUi.UI.Controls.ctrlHeaderControl();
            this.panelNavigation = new System.Windows.Forms.Panel();
            this.tvMenu = new System.Windows.Forms.TreeView();
            this.ctrlDisplayOnlineView = new SELBERO.PF.UDCGS.UI.Display.ctrlDisplayOnlineView();
            this.panelPages = new System.Windows.Forms.Panel();
            this.ctrlDisplaySensorInformation = new SELBERO.PF.UDCGS.UI.Display.ctrlDisplaySensorInformation();
            this.ctrlDisplaySensorOutputConfiguration = new SELBERO.PF.UDCGS.UI.Display.ctrlDisplaySensorOutputConfiguration();
            this.ctrlDisplaySensorConfigurationThreshold = new SELBERO.PF.UDCGS.UI.Display.ctrlDisplaySensorConfigurationThreshold();
            this.ctrlDisplaySensorConfigurationTeachIn = new SELBERO.PF.UDCGS.UI.Display.ctrlDisplaySensorConfigurationTeachIn();
            this.ctrlDisplaySensorConfigurationEvaluation = new SELBERO.PF.UDCGS.UI.Display.ctrlDisplaySensorConfigurationEvaluation();
            this.ctrlDisplaySensorConfigurationSychronisation = new SELBERO.PF.UDCGS.UI.Display.ctrlDisplaySensorConfigurationSychronisation();
            this.ctrlDisplaySensorConfigurationLocalControls = new SELBERO.PF.UDCGS.UI.Display.ctrlDisplaySensorConfigurationLocalControls();
            this.ctrlDisplayInformationSensor = new SELBERO.PF.UDCGS.UI.Display.ctrlDisplayInformationSensor();
            this.ctrlDisplaySensorObservationTrend = new SELBERO.PF.UDCGS.UI.Display.ctrlDisplaySensorObservationTrend();
            this.ctrlDisplaySensorAnalysis = new SELBERO.PF.UDCGS.UI.Display.ctrlDisplaySensorAnalysis();
            this.ctrlDisplaySensorService = new SELBERO.PF.UDCGS.UI.Display.ctrlDisplaySensorService();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.btUpload = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btDownload = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btSaveData = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btLoadData = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btPrint = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btHelp = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.panelNavigation.SuspendLayout();
            this.panelPages.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctrlHeaderControl
            // 
            this.ctrlHeaderControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(192)))), ((int)(((byte)(203)))));
            this.ctrlHeaderControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctrlHeaderControl.Location = new System.Drawing.Point(0, 0);
            this.ctrlHeaderControl.Name = "ctrlHeaderControl";
            this.ctrlHeaderControl.ShowBorder = false;
            this.ctrlHeaderControl.Size = new System.Drawing.Size(960, 30);
            this.ctrlHeaderControl.TabIndex = 0;
            this.ctrlHeaderControl.TabStop = false;
            // 
            // panelNavigation
            // 
            this.panelNavigation.Controls.Add(this.tvMenu);
            this.panelNavigation.Controls.Add(this.ctrlDisplayOnlineView);
            this.panelNavigation.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelNavigation.Location = new System.Drawing.Point(0, 30);
            this.panelNavigation.Name = "panelNavigation";
            this.panelNavigation.Size = new System.Drawing.Size(212, 449);
            this.panelNavigation.TabIndex = 1;
            // 
            // tvMenu
            // 
            this.tvMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvMenu.HideSelection = false;
            this.tvMenu.Location = new System.Drawing.Point(0, 0);
            this.tvMenu.Name = "tvMenu";
            treeNode1.Name = "DisplaySensorInformation";
            treeNode1.Text = "#Sensor information#";
            treeNode2.Name = "MenuOutputConfiguration";
            treeNode2.Text = "#Output configuration#";
            treeNode3.Name = "LabelConfigurationOutputs";
            treeNode3.Text = "#Outputs#";
            treeNode4.Name = "MenuSensorConfigurationThreshold";
            treeNode4.Text = "#Thresholds#";
            treeNode5.Name = "MenuSensorConfigurationTeachIn";
            treeNode5.Text = "#Teach-in#";
            treeNode6.Name = "MenuSensorConfigurationEvaluation";
            treeNode6.Text = "#Evaluation#";
            treeNode7.Name = "MenuSensorConfigurationSynchronization";
            treeNode7.Text = "#Synchronization#";
            treeNode8.Name = "MenuSensorConfigurationLocalControls";
            treeNode8.Text = "#Local controls#";
            treeNode9.Name = "MenuSensorConfiguration";
            treeNode9.Text = "#Sensor configuration#";
            treeNode10.Name = "MenuInformationSensor";
            treeNode10.Text = "#Information sensor#";
            treeNode11.Name = "MenuSensorObserveTrend";
            treeNode11.Text = "#Observation trend#";
            treeNode12.Name = "MenuSensorAnalysis";
            treeNode12.Text = "#Analysis#";
            treeNode13.Name = "MenuSensorService";
            treeNode13.Text = "#Service#";
            this.tvMenu.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode3,
            treeNode9,
            treeNode10,
            treeNode11,
            treeNode12,
            treeNode13});
            this.tvMenu.Size = new System.Drawing.Size(212, 309);
            this.tvMenu.TabIndex = 0;
            this.tvMenu.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvMenu_BeforeSelect);
            // 
            // ctrlDisplayOnlineView
            // 
            this.ctrlDisplayOnlineView.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ctrlDisplayOnlineView.Location = new System.Drawing.Point(0, 309);
            this.ctrlDisplayOnlineView.Name = "ctrlDisplayOnlineView";
            this.ctrlDisplayOnlineView.Size = new System.Drawing.Size(212, 140);
            this.ctrlDisplayOnlineView.TabIndex = 1;
            this.ctrlDisplayOnlineView.TabStop = false;
            // 
            // panelPages
            // 
            this.panelPages.Controls.Add(this.ctrlDisplaySensorService);
            this.panelPages.Controls.Add(this.ctrlDisplaySensorAnalysis);
            this.panelPages.Controls.Add(this.ctrlDisplaySensorObservationTrend);
            this.panelPages.Controls.Add(this.ctrlDisplayInformationSensor);
            this.panelPages.Controls.Add(this.ctrlDisplaySensorConfigurationLocalControls);
            this.panelPages.Controls.Add(this.ctrlDisplaySensorConfigurationSychronisation);
            this.panelPages.Controls.Add(this.ctrlDisplaySensorConfigurationEvaluation);
            this.panelPages.Controls.Add(this.ctrlDisplaySensorConfigurationTeachIn);
            this.panelPages.Controls.Add(this.ctrlDisplaySensorConfigurationThreshold);
            this.panelPages.Controls.Add(this.ctrlDisplaySensorOutputConfiguration);
            this.panelPages.Controls.Add(this.ctrlDisplaySensorInformation);
            this.panelPages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPages.Location = new System.Drawing.Point(212, 30);
            this.panelPages.Name = "panelPages";
            this.panelPages.Size = new System.Drawing.Size(748, 449);
            this.panelPages.TabIndex = 2;
            // 
            // ctrlDisplaySensorInformation
            // 
            this.ctrlDisplaySensorInformation.AutoScroll = true;
            this.ctrlDisplaySensorInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlDisplaySensorInformation.Location = new System.Drawing.Point(0, 0);
            this.ctrlDisplaySensorInformation.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ctrlDisplaySensorInformation.Name = "ctrlDisplaySensorInformation";
            this.ctrlDisplaySensorInformation.Size = new System.Drawing.Size(748, 449);
            this.ctrlDisplaySensorInformation.TabIndex = 0;
            this.ctrlDisplaySensorInformation.Visible = false;
            // 
            // ctrlDisplaySensorOutputConfiguration
            // 
            this.ctrlDisplaySensorOutputConfiguration.AutoScroll = true;
            this.ctrlDisplaySensorOutputConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlDisplaySensorOutputConfiguration.Location = new System.Drawing.Point(0, 0);
            this.ctrlDisplaySensorOutputConfiguration.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ctrlDisplaySensorOutputConfiguration.Name = "ctrlDisplaySensorOutputConfiguration";
            this.ctrlDisplaySensorOutputConfiguration.Size = new System.Drawing.Size(748, 449);
            this.ctrlDisplaySensorOutputConfiguration.TabIndex = 1;
            this.ctrlDisplaySensorOutputConfiguration.Visible = false;
            // 
            // ctrlDisplaySensorConfigurationThreshold
            // 
            this.ctrlDisplaySensorConfigurationThreshold.AutoScroll = true;
            this.ctrlDisplaySensorConfigurationThreshold.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlDisplaySensorConfigurationThreshold.Location = new System.Drawing.Point(0, 0);
            this.ctrlDisplaySensorConfigurationThreshold.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ctrlDisplaySensorConfigurationThreshold.Name = "ctrlDisplaySensorConfigurationThreshold";
            this.ctrlDisplaySensorConfigurationThreshold.Size = new System.Drawing.Size(748, 449);
            this.ctrlDisplaySensorConfigurationThreshold.TabIndex = 2;
            this.ctrlDisplaySensorConfigurationThreshold.Visible = false;
            // 
            // ctrlDisplaySensorConfigurationTeachIn
            // 
            this.ctrlDisplaySensorConfigurationTeachIn.AutoScroll = true;
            this.ctrlDisplaySensorConfigurationTeachIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlDisplaySensorConfigurationTeachIn.Location = new System.Drawing.Point(0, 0);
            this.ctrlDisplaySensorConfigurationTeachIn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ctrlDisplaySensorConfigurationTeachIn.Name = "ctrlDisplaySensorConfigurationTeachIn";
            this.ctrlDisplaySensorConfigurationTeachIn.Size = new System.Drawing.Size(748, 449);
            this.ctrlDisplaySensorConfigurationTeachIn.TabIndex = 3;
            this.ctrlDisplaySensorConfigurationTeachIn.Visible = false;
            // 
            // ctrlDisplaySensorConfigurationEvaluation
            // 
            this.ctrlDisplaySensorConfigurationEvaluation.AutoScroll = true;
            this.ctrlDisplaySensorConfigurationEvaluation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlDisplaySensorConfigurationEvaluation.Location = new System.Drawing.Point(0, 0);
            this.ctrlDisplaySensorConfigurationEvaluation.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ctrlDisplaySensorConfigurationEvaluation.Name = "ctrlDisplaySensorConfigurationEvaluation";
            this.ctrlDisplaySensorConfigurationEvaluation.Size = new System.Drawing.Size(748, 449);
            this.ctrlDisplaySensorConfigurationEvaluation.TabIndex = 4;
            this.ctrlDisplaySensorConfigurationEvaluation.Visible = false;
            // 
            // ctrlDisplaySensorConfigurationSychronisation
            // 
            this.ctrlDisplaySensorConfigurationSychronisation.AutoScroll = true;
            this.ctrlDisplaySensorConfigurationSychronisation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlDisplaySensorConfigurationSychronisation.Location = new System.Drawing.Point(0, 0);
            this.ctrlDisplaySensorConfigurationSychronisation.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ctrlDisplaySensorConfigurationSychronisation.Name = "ctrlDisplaySensorConfigurationSychronisation";
            this.ctrlDisplaySensorConfigurationSychronisation.Size = new System.Drawing.Size(748, 449);
            this.ctrlDisplaySensorConfigurationSychronisation.TabIndex = 5;
            this.ctrlDisplaySensorConfigurationSychronisation.Visible = false;
            // 
            // ctrlDisplaySensorConfigurationLocalControls
            // 
            this.ctrlDisplaySensorConfigurationLocalControls.AutoScroll = true;
            this.ctrlDisplaySensorConfigurationLocalControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlDisplaySensorConfigurationLocalControls.Location = new System.Drawing.Point(0, 0);
            this.ctrlDisplaySensorConfigurationLocalControls.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ctrlDisplaySensorConfigurationLocalControls.Name = "ctrlDisplaySensorConfigurationLocalControls";
            this.ctrlDisplaySensorConfigurationLocalControls.Size = new System.Drawing.Size(748, 449);
            this.ctrlDisplaySensorConfigurationLocalControls.TabIndex = 6;
            this.ctrlDisplaySensorConfigurationLocalControls.Visible = false;
            // 
            // ctrlDisplayInformationSensor
            // 
            this.ctrlDisplayInformationSensor.AutoScroll = true;
            this.ctrlDisplayInformationSensor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlDisplayInformationSensor.Location = new System.Drawing.Point(0, 0);
            this.ctrlDisplayInformationSensor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ctrlDisplayInformationSensor.Name = "ctrlDisplayInformationSensor";
            this.ctrlDisplayInformationSensor.Size = new System.Drawing.Size(748, 449);
            this.ctrlDisplayInformationSensor.TabIndex = 7;
            this.ctrlDisplayInformationSensor.Visible = false;
            // 
            // ctrlDisplaySensorObservationTrend
            // 
            this.ctrlDisplaySensorObservationTrend.AutoScroll = true;
            this.ctrlDisplaySensorObservationTrend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlDisplaySensorObservationTrend.Location = new System.Drawing.Point(0, 0);
            this.ctrlDisplaySensorObservationTrend.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ctrlDisplaySensorObservationTrend.Name = "ctrlDisplaySensorObservationTrend";
            this.ctrlDisplaySensorObservationTrend.Size = new System.Drawing.Size(748, 449);
            this.ctrlDisplaySensorObservationTrend.TabIndex = 8;
            this.ctrlDisplaySensorObservationTrend.Visible = false;
            // 
            // ctrlDisplaySensorAnalysis
            // 
            this.ctrlDisplaySensorAnalysis.AutoScroll = true;
            this.ctrlDisplaySensorAnalysis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlDisplaySensorAnalysis.Location = new System.Drawing.Point(0, 0);
            this.ctrlDisplaySensorAnalysis.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ctrlDisplaySensorAnalysis.Name = "ctrlDisplaySensorAnalysis";
            this.ctrlDisplaySensorAnalysis.Size = new System.Drawing.Size(748, 449);
            this.ctrlDisplaySensorAnalysis.TabIndex = 9;
            this.ctrlDisplaySensorAnalysis.Visible = false;
            // 
            // ctrlDisplaySensorService
            // 
            this.ctrlDisplaySensorService.AutoScroll = true;
            this.ctrlDisplaySensorService.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlDisplaySensorService.Location = new System.Drawing.Point(0, 0);
            this.ctrlDisplaySensorService.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ctrlDisplaySensorService.Name = "ctrlDisplaySensorService";
            this.ctrlDisplaySensorService.Size = new System.Drawing.Size(748, 449);
            this.ctrlDisplaySensorService.TabIndex = 10;
            this.ctrlDisplaySensorService.Visible = false;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btHelp);
            this.panelButtons.Controls.Add(this.btPrint);
            this.panelButtons.Controls.Add(this.btLoadData);
            this.panelButtons.Controls.Add(this.btSaveData);
            this.panelButtons.Controls.Add(this.btDownload);
            this.panelButtons.Controls.Add(this.btUpload);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 479);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(960, 41);
            this.panelButtons.TabIndex = 3;
            // 
            // btUpload
            // 
            this.btUpload.Location = new System.Drawing.Point(3, 7);
            this.btUpload.Name = "btUpload";
            this.btUpload.Size = new System.Drawing.Size(143, 28);
            this.btUpload.TabIndex = 0;
            this.btUpload.Text = "#Upload#";
            // 
            // btDownload
            // 
            this.btDownload.Location = new System.Drawing.Point(160, 7);
            this.btDownload.Name = "btDownload";
            this.btDownload.Size = new System.Drawing.Size(143, 28);
            this.btDownload.TabIndex = 1;
            this.btDownload.Text = "#Download#";
            // 
            // btSaveData
            // 
            this.btSaveData.Location = new System.Drawing.Point(317, 7);
            this.btSaveData.Name = "btSaveData";
            this.btSaveData.Size = new System.Drawing.Size(143, 28);
            this.btSaveData.TabIndex = 2;
            this.btSaveData.Text = "#Save data#";
            // 
            // btLoadData
            // 
            this.btLoadData.Location = new System.Drawing.Point(474, 7);
            this.btLoadData.Name = "btLoadData";
            this.btLoadData.Size = new System.Drawing.Size(143, 28);
            this.btLoadData.TabIndex = 3;
            this.btLoadData.Text = "#Load data#";
            // 
            // btPrint
            // 
            this.btPrint.Location = new System.Drawing.Point(631, 7);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(143, 28);
            this.btPrint.TabIndex = 4;
            this.btPrint.Text = "#Print#";
            // 
            // btHelp
            // 
            this.btHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btHelp.Location = new System.Drawing.Point(814, 7);
            this.btHelp.Name = "btHelp";
            this.btHelp.Size = new System.Drawing.Size(143, 28);
            this.btHelp.TabIndex = 5;
            this.btHelp.Text = "#Help#";
            // 
            // ConfigurationControl
            // 
            this.Controls.Add(this.panelPages);
            this.Controls.Add(this.panelNavigation);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.ctrlHeaderControl);
            this.Name = "ConfigurationControl";
            this.Size = new System.Drawing.Size(960, 520);
            this.panelNavigation.ResumeLayout(false);
            this.panelPages.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion // Designer

        /// <summary>
        /// Connects the pages, then names each node in the language and links it to the page of
        /// its menu id, and shows the first page.
        /// </summary>
        public override bool Init(object dtm, string functionCall, string systemTag)
        {
            // The tree is set up whatever base.Init returns, and that result is passed on
            // unchanged.
            bool ok = base.Init(dtm, functionCall, systemTag);
            InitNodes(tvMenu.Nodes);
            tvMenu.ExpandAll();
            // Selecting the first node raises BeforeSelect, which, with m_Page still null, shows
            // that node's page.
            tvMenu.SelectedNode = tvMenu.Nodes[0];
            return ok;
        }

        private void InitNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                node.Text = DisplayManager.GetLabel(node.Name, node.Text);
                // A node whose Name matches no display's MenuName gets a null Tag, which
                // BeforeSelect treats as a node that cannot be selected.
                node.Tag = DisplayManager.Displays.Find(d => d.MenuName == node.Name);
                // Recursion gives child nodes, such as those under the two group nodes, their
                // labels and pages too.
                InitNodes(node.Nodes);
            }
        }

        /// <summary>
        /// A group node, or a shown page that may not be left yet, keeps the shown page.
        /// </summary>
        private void tvMenu_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            BaseDisplayControl page = e.Node.Tag as BaseDisplayControl;
            // Because of short-circuiting, PrepareSetInvisible is asked only when the target node
            // has a page and a page is shown, so clicking a group node never asks the current
            // page.
            e.Cancel = page == null || (m_Page != null && !m_Page.PrepareSetInvisible());
            if (e.Cancel)
            {
                return;
            }
            // The old page is hidden before the new one is shown, keeping at most one page
            // visible.
            if (m_Page != null)
            {
                m_Page.Visible = false;
            }
            m_Page = page;
            m_Page.Visible = true;
        }
    }
}
