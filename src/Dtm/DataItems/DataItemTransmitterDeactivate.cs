/*
 * Switches the transmitter off by setting bit 0 of the last online process output byte and writing
 * it as output process data. On a successful response the process output is read back, and when
 * CSC sensor control is 0, a 1 is written to the PDO output config index. Both follow-up requests
 * answer to the business object, so this class only handles the first response.
 */
using System;
using SELBERO.DTM.DataItems;
using SELBERO.DTM.General;
using SELBERO.PROTOCOL.IOLINK.Communication;
using SELBERO.DTM.Cmds;
using CWGenericBase;

namespace SELBERO.PF.UDCGS.Dtm.DataItems
{
    internal class DataItemTransmitterDeactivate : DataItem<int>, ITransactionCallback
    {
        private DtmBo m_Bo;
        private BaseCmd m_Cmd;

        public DataItemTransmitterDeactivate(System.Enum variable, DtmBo bo) : base(variable)
        {
            ReadOnlyOffline = enumReadOnlyHandling.ReadOnlyOffline;
            m_Bo = bo;
        }

        public override void OnUIItemChanged()
        {
            base.OnUIItemChanged();
            byte processOutput = (byte)m_Bo.GetDataItem<int>(VAR.VarProcessOutput).ValueOnline;
            // Example: 0x02 becomes 0x03; every other bit keeps its online state.
            ToolFunctions.PutBit(ref processOutput, (byte)0, (byte)1);
            m_Bo.DTMModule.CommModule.TransactionRequest(IOLinkWriteOutputProcessDataInfo.MakeWriteTransaction(m_Bo.DTMModule.CommModule.CommunicationReference,
                                true, GetBytes(processOutput)), this);
        }

        #region ITransactionCallback Member

        public void OnTransactionBlockStateChange(TransactionBlock TBlock, CWBaseDefinitions.TBLOCK_STATE blockState)
        {
        }

        public void OnTransactionResponse(BaseTransactionInfo TInfo)
        {
            if (TInfo is IOLinkWriteOutputProcessDataInfo)
            {
                IOLinkWriteOutputProcessDataInfo info = TInfo as IOLinkWriteOutputProcessDataInfo;
                // A failed write stops here, with no read-back and no config write.
                if (info.CommError == CWCommunicationReference.COMM_ERRORS.OK && info.IoLinkErrorCode == 0)
                {
                    if (m_Cmd == null)
                    {
                        // Cached after the first lookup.
                        m_Cmd = m_Bo.GetCmd((int)VAR.VarProcessOutput);
                    }
                    m_Bo.DTMModule.CommModule.TransactionRequest(m_Cmd.GetReadTransaction(m_Bo.DTMModule.CommModule.CommunicationReference), m_Bo);
                    if (m_Bo.GetDataItem<int>(VAR.VarCSCSensorControl).Value == 0)
                    {
                        // The config value here is 1, where the activate item writes 0.
                        m_Bo.DTMModule.CommModule.TransactionRequest(IOLinkWriteTransactionInfo.MakeWriteTransaction(m_Bo.DTMModule.CommModule.CommunicationReference,
                            DtmConsts.CINDEX_PDOOUTPUTCONFIG, 0, new byte[] { 1 } ), m_Bo);
                    }                    
                }
            }
        }

        #endregion
    }
}
