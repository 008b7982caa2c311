using System.Collections.Generic;
using CWBaseDefinitions;
using Jigfdt.Fdt100;

namespace SELBERO.DTM
{
    /// <summary>
    /// Named components of the DTM.
    /// </summary>
    public class DtmComponents : Dictionary<string, object>
    {
        public void AddComponent(string name, object component)
        {
            this[name] = component;
        }
    }

    /// <summary>
    /// Dialogs with the user, shown by the frame.
    /// </summary>
    public class DtmDialog
    {
        private BaseDTM m_Dtm;

        internal DtmDialog(BaseDTM dtm)
        {
            m_Dtm = dtm;
        }

        /// <summary>
        /// A message box with the buttons of the group; without a frame the default button is taken.
        /// </summary>
        public MSGBOXBTN FdtMessageBox(string text, MSGBOXTYPE type, MSGBOXBTNGROUP buttons, MSGBOXBTN defaultButton)
        {
            MSGBOXBTN[] group = buttons == MSGBOXBTNGROUP.MBG_OK ? new[] { MSGBOXBTN.MBB_OK }
                : buttons == MSGBOXBTNGROUP.MBG_OK_CANCEL ? new[] { MSGBOXBTN.MBB_OK, MSGBOXBTN.MBB_CANCEL }
                : new[] { MSGBOXBTN.MBB_YES, MSGBOXBTN.MBB_NO };
            IFdtContainer container = m_Dtm.Container;
            if (container == null)
            {
                return defaultButton;
            }
            string[] names = System.Array.ConvertAll(group, b => b.ToString().Substring(4));
            int pressed = container.UserDialog(m_Dtm.SystemTag, type == MSGBOXTYPE.MB_ERROR ? "Error" : "Question", text, names,
                System.Array.IndexOf(group, defaultButton));
            return pressed >= 0 && pressed < group.Length ? group[pressed] : defaultButton;
        }

        /// <summary>
        /// The file the user picks to save or open; null when cancelled.
        /// </summary>
        public string FileDialog(bool save, string filter)
        {
            IFdtContainer container = m_Dtm.Container;
            return container == null ? null : container.FileDialog(m_Dtm.SystemTag, save, filter);
        }
    }

    /// <summary>
    /// Reports to the frame.
    /// </summary>
    public class DtmEvents
    {
        private BaseDTM m_Dtm;

        internal DtmEvents(BaseDTM dtm)
        {
            m_Dtm = dtm;
        }

        public void OnErrorMessage(string message)
        {
            IFdtContainer container = m_Dtm.Container;
            if (container != null)
            {
                container.OnErrorMessage(m_Dtm.SystemTag, message);
            }
            else
            {
                System.Diagnostics.Trace.WriteLine(message, "DTM");
            }
        }
    }
}
