/*
 * Sends the locator indication command to the device each time the item is changed in the UI;
 * offline the item is read-only.
 */
using System;
using SELBERO.DTM.DataItems;
using SELBERO.DTM.Cmds;
using CWGenericBase;
using CWBaseDefinitions;

namespace SELBERO.PF.UDCGS.Dtm.DataItems
{
    internal class DataItemLocatorIndication : DataItem<int>
    {
        private DtmBo m_Bo;
        private BaseCmd m_CmdLocatorIndication;

        public DataItemLocatorIndication(System.Enum enumitem, DtmBo bo) : base(enumitem)
        {
            m_Bo = bo;
            ReadOnlyOffline = enumReadOnlyHandling.ReadOnlyOffline;
        }

        public override void OnUIItemChanged()
        {
            base.OnUIItemChanged();
            if (m_CmdLocatorIndication == null)
            {
                // The command is looked up by this item's id once and then cached; if none is
                // found, nothing is sent and the lookup repeats on the next change.
                m_CmdLocatorIndication = m_Bo.GetCmd(Id);
            }
            if(m_CmdLocatorIndication != null)
            {
                // The business object receives the response.
                m_Bo.DTMModule.CommModule.TransactionRequest(m_CmdLocatorIndication.GetWriteTransaction(m_Bo.DTMModule.CommModule.CommunicationReference), m_Bo);
            }
        }
    }
}
