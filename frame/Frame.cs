/*
 * Hosts one DTM in a WinForms window that serves as its FDT container. The constructor finds the
 * DTM class by ProgId among the DLLs in the base folder and creates it. It builds a device type
 * menu from the DTM's information XML, then either restores the saved project or initializes the
 * first type. Choosing a type rebuilds the function menu, whose entries either open a control
 * window or invoke the function directly. Container callbacks marshal to the UI thread through
 * BeginInvoke or Invoke, and closing the window saves the DTM's XML.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using IoLinkMaster;
using Jigfdt.Fdt100;

namespace Frame
{
    /// <summary>
    /// The FDT frame's part, and no more: it creates the DTM by its ProgId, gives it a container,
    /// sets up an instance of a device type, hands it the IO-Link master's channel to a simulated
    /// sensor, offers the DTM's functions as a menu and opens their controls in windows. The
    /// instance data are kept in a project file between runs.
    /// </summary>
    public class FrameWindow : Form, IFdtContainer
    {
        /// <summary>
        /// Passed both to Environment2 and to the Init of every opened control.
        /// </summary>
        private const string CSYSTEMTAG = "UDC-GS@Port1";
        /// <summary>
        /// Spliced into each function call so the fdt:functionId attribute resolves to its
        /// namespace.
        /// </summary>
        private const string CFDT = "xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\"";

        /// <summary>
        /// The folder under the roaming application data is created only when saving, in
        /// OnFormClosing.
        /// </summary>
        private static readonly string ProjectFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "UDCGSFrame", "Project.xml");

        private IDtm2 m_Dtm;
        /// <summary>
        /// Created once, so every Connect hands the DTM the same channel and sensor.
        /// </summary>
        private IoLinkMasterChannel m_Channel = new IoLinkMasterChannel(new SimulatedSensor());
        private MenuStrip m_Menu = new MenuStrip();
        private ToolStripMenuItem m_Types = new ToolStripMenuItem("Device type");
        private ToolStripMenuItem m_Functions = new ToolStripMenuItem("Functions");
        private ListBox m_Log = new ListBox { Dock = DockStyle.Fill };

        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FrameWindow());
        }

        public FrameWindow()
        {
            Text = "FDT frame example";
            Size = new System.Drawing.Size(520, 320);
            // Because && short-circuits, ReleaseCommunication runs only after
            // PrepareToReleaseCommunication returns true, and the log shows the combined result.
            m_Menu.Items.AddRange(new ToolStripItem[] { m_Types, m_Functions,
                new ToolStripMenuItem("Connect", null, (s, e) => Log("Connect: " + m_Dtm.SetCommunication(m_Channel))),
                new ToolStripMenuItem("Disconnect", null, (s, e) => Log("Disconnect: " + (m_Dtm.PrepareToReleaseCommunication() && m_Dtm.ReleaseCommunication()))) });
            Controls.Add(m_Log);
            Controls.Add(m_Menu);
            MainMenuStrip = m_Menu;

            // FindByProgId throws TypeLoadException when no DLL exports the class, which stops the
            // frame before its window opens.
            m_Dtm = (IDtm2)Activator.CreateInstance(FindByProgId("RalleVio.DtmMain"));
            m_Dtm.Environment2(CSYSTEMTAG, this, "");
            XmlDocument info = new XmlDocument();
            info.LoadXml(((IDtmInformation)m_Dtm).GetInformation(""));
            // local-name() ignores namespaces, so each VersionInformation under any DtmDeviceType
            // becomes one menu entry, and its name attribute is what InitNew receives.
            foreach (XmlElement type in info.SelectNodes("//*[local-name()='DtmDeviceType']/*[local-name()='VersionInformation']"))
            {
                string name = type.GetAttribute("name");
                m_Types.DropDownItems.Add(name, null, (s, e) => NewInstance(name));
            }
            // If there is no file or LoadXml returns false, the first listed type is initialized;
            // DropDownItems[0] throws if the information listed none.
            if (File.Exists(ProjectFile) && ((IPersistXML)m_Dtm).LoadXml(File.ReadAllText(ProjectFile)))
                Log("Project loaded: " + ProjectFile);
            else
                NewInstance(m_Types.DropDownItems[0].Text);
        }

        private void NewInstance(string deviceType)
        {
            Log("New instance of " + deviceType + ": " + m_Dtm.InitNew(deviceType));
            // Cleared first so that functions of the previous instance do not remain.
            m_Functions.DropDownItems.Clear();
            XmlDocument functions = new XmlDocument();
            functions.LoadXml(m_Dtm.GetFunctions(""));
            foreach (XmlElement function in functions.SelectNodes("//*[local-name()='Function']"))
            {
                // For functionId 3 this yields an FDT element whose single FunctionCall carries
                // fdt:functionId="3"; both attributes are read with the FDT data types namespace.
                string call = "<FDT xmlns=\"x-schema:DTMFunctionsSchema.xml\" " + CFDT + "><FunctionCall fdt:functionId=\""
                    + function.GetAttribute("functionId", "x-schema:FDTDataTypesSchema.xml") + "\"/></FDT>";
                m_Functions.DropDownItems.Add(function.GetAttribute("name", "x-schema:FDTDataTypesSchema.xml"), null, (s, e) =>
                {
                    // Asked again on each click: a non-null ProgId opens a control window,
                    // otherwise the call is invoked with invokeId "menu".
                    if (((IDtmActiveXInformation)m_Dtm).GetActiveXProgId(call) != null)
                        OpenGui(call);
                    else
                        m_Dtm.InvokeFunctionRequest("menu", call);
                });
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // CreateDirectory does nothing when the folder exists, so saving works on the first
            // and on later runs.
            Directory.CreateDirectory(Path.GetDirectoryName(ProjectFile));
            File.WriteAllText(ProjectFile, ((IPersistXML)m_Dtm).SaveXml());
        }

        /// <summary>
        /// The class with this ProgId among the assemblies beside the frame (the frame's stand-in
        /// for the COM registry).
        /// </summary>
        private static Type FindByProgId(string progId)
        {
            // Loads every DLL beside the executable; the first exported type whose ProgIdAttribute
            // matches is returned, in the order GetFiles lists the files.
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
                foreach (Type type in Assembly.LoadFrom(file).GetExportedTypes())
                {
                    ProgIdAttribute attribute = (ProgIdAttribute)Attribute.GetCustomAttribute(type, typeof(ProgIdAttribute));
                    if (attribute != null && attribute.Value == progId)
                        return type;
                }
            throw new TypeLoadException("No class with ProgId " + progId);
        }

        /// <summary>
        /// Creates the function's control by ProgId, hands it the DTM and shows it in a window.
        /// </summary>
        private void OpenGui(string functionCall)
        {
            string progId = ((IDtmActiveXInformation)m_Dtm).GetActiveXProgId(functionCall);
            Control control = (Control)Activator.CreateInstance(FindByProgId(progId));
            ((IDtmActiveXControl)control).Init(m_Dtm, functionCall, CSYSTEMTAG);
            // Adds 20 and 40 pixels for border and caption, so a 400×300 control gets a 420×340
            // window.
            Form window = new Form { Text = progId, Size = new System.Drawing.Size(control.Width + 20, control.Height + 40) };
            control.Dock = DockStyle.Fill;
            window.Controls.Add(control);
            // The window stays open while the control's PrepareToRelease returns false.
            window.FormClosing += (s, e) => e.Cancel = !((IDtmActiveXControl)control).PrepareToRelease();
            // Shown modeless and owned by the frame.
            window.Show(this);
        }

        private void Log(string text)
        {
            // The DTM may call from other threads, so the text is queued to the UI thread without
            // waiting; selecting the new index scrolls to the latest line.
            if (InvokeRequired)
                BeginInvoke((Action)(() => Log(text)));
            else
                m_Log.SelectedIndex = m_Log.Items.Add(text);
        }

        private T OnUiThread<T>(Func<T> call)
        {
            // Invoke blocks until the UI thread has run the call, so the caller receives its
            // result.
            return InvokeRequired ? (T)Invoke(call) : call();
        }

        #region IFdtContainer
        public bool OpenActiveXControlRequest(string systemTag, string functionCall)
        {
            // Returns at once, so true means only that the request was queued.
            BeginInvoke((Action)(() => OpenGui(functionCall)));
            return true;
        }

        public bool CloseActiveXControlRequest(string systemTag, object control)
        {
            // Closing the hosting form passes through its FormClosing handler, so the control's
            // PrepareToRelease can still keep it open.
            BeginInvoke((Action)(() => ((Control)control).FindForm().Close()));
            return true;
        }

        public int UserDialog(string systemTag, string caption, string text, string[] buttons, int defaultButton)
        {
            return OnUiThread(() =>
            {
                // One button gives OK, a first button "YES" gives Yes/No, and anything else gives
                // OK/Cancel; with YES and NO, picking No returns 1.
                DialogResult result = MessageBox.Show(this, text, caption, buttons.Length == 1 ? MessageBoxButtons.OK
                    : buttons[0] == "YES" ? MessageBoxButtons.YesNo : MessageBoxButtons.OKCancel);
                return result == DialogResult.Cancel || result == DialogResult.No ? 1 : 0;
            });
        }

        public string FileDialog(string systemTag, bool save, string filter)
        {
            return OnUiThread(() =>
            {
                FileDialog dialog = save ? (FileDialog)new SaveFileDialog() : new OpenFileDialog();
                dialog.Filter = filter;
                // null when the user cancels.
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
            });
        }

        public void OnErrorMessage(string systemTag, string message)
        {
            Log("Error: " + message);
        }

        public bool OpenDocument(string systemTag, string path)
        {
            Log("Document: " + path);
            try
            {
                // Failures are logged and reported to the DTM as false.
                Process.Start(path);
                return true;
            }
            catch (Exception e)
            {
                Log(e.Message);
                return false;
            }
        }

        public void OnItemListResponse(string invokeId, string response)
        {
            // Responses are logged by invokeId only; their content is not shown.
            Log("Item list " + invokeId);
        }

        public void OnReadResponse(string invokeId, string response)
        {
            Log("Read " + invokeId);
        }

        public void OnWriteResponse(string invokeId, string response)
        {
            Log("Write " + invokeId);
        }
        #endregion
    }
}
