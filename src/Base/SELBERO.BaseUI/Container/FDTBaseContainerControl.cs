using System;
using System.Windows.Forms;
using Jigfdt.Fdt100;
using Microsoft.Win32;
using SELBERO.BaseUI.Classes;
using SELBERO.DTM;

namespace SELBERO.BaseUI.Container
{
    /// <summary>
    /// A user interface control the FDT frame creates by ProgId; it registers the COM class of such
    /// a control as an ActiveX control.
    /// </summary>
    public class FDTGuiContainerControl : UserControl
    {
        public static void ComRegisterGui(Type t)
        {
            Registry.ClassesRoot.CreateSubKey(ControlKey(t)).Dispose();
        }

        public static void ComUnregisterGui(Type t)
        {
            Registry.ClassesRoot.DeleteSubKey(ControlKey(t), false);
        }

        private static string ControlKey(Type t)
        {
            return "CLSID\\{" + t.GUID.ToString().ToUpperInvariant() + "}\\Control";
        }
    }

    /// <summary>
    /// The control of a DTM function. When the frame hands it the DTM (Init), it connects its pages
    /// and bound controls to the DTM's business object; the pages write in the context of its
    /// write menu and open help in the file that the item VariableHelpfile names.
    /// </summary>
    public class FDTBaseContainerControl : FDTGuiContainerControl, IDtmActiveXControl
    {
        private BaseDTM m_Dtm;

        public string VariableHelpfile { get; set; }

        internal string WriteMenuName { get; private set; }

        internal DisplayManager DisplayManager { get; private set; }

        public void SetWriteMenu(string menuName)
        {
            WriteMenuName = menuName;
        }

        public virtual bool Init(object dtm, string functionCall, string systemTag)
        {
            m_Dtm = (BaseDTM)dtm;
            DisplayManager = new DisplayManager(this, m_Dtm.BOModule);
            DisplayManager.ConnectAll(this);
            return true;
        }

        /// <summary>
        /// Asks the pages whether they may go; when all agree, lets go of the items.
        /// </summary>
        public virtual bool PrepareToRelease()
        {
            if (DisplayManager == null)
            {
                return true;
            }
            if (!DisplayManager.Displays.TrueForAll(d => d.PrepareSetInvisible()))
            {
                return false;
            }
            DisplayManager.Detach();
            return true;
        }

        internal void CloseUI()
        {
            m_Dtm.CloseFunction(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && DisplayManager != null)
            {
                DisplayManager.Detach();
            }
            base.Dispose(disposing);
        }
    }
}
