/*
 * Switches the transmitter on by clearing bit 0 of the last online process output byte and writing
 * it as output process data. A successful write triggers a read-back of the process output. When
 * CSC sensor control is 0, it also triggers a write of 0 to the PDO output config index. Responses
 * come back to OnTransactionResponse. Before communication is released,
 * PrepareToReleaseCommunication sends the same write and waits for this chain; m_SwitchoffActive
 * is the flag that the response handler clears.
 */
using System;
using SELBERO.DTM.DataItems;
using SELBERO.DTM.General;
using SELBERO.PROTOCOL.IOLINK.Communication;
using System.Threading;
using System.Windows.Forms;
using SELBERO.DTM.Cmds;
using CWGenericBase;

namespace SELBERO.PF.UDCGS.Dtm.DataItems
{
    internal class DataItemTransmitterActivate : DataItem<int>, ITransactionCallback
    {
        private DtmBo m_Bo;
        private BaseCmd m_Cmd;
        /// <summary>
        /// Set only by PrepareToReleaseCommunication and cleared by OnTransactionResponse when the
        /// chain ends.
        /// </summary>
        private bool m_SwitchoffActive;

        public DataItemTransmitterActivate(System.Enum variable, DtmBo bo) : base(variable)
        {
            ReadOnlyOffline = enumReadOnlyHandling.ReadOnlyOffline;
            m_Bo = bo;
        }

        public override void OnUIItemChanged()
        {
            base.OnUIItemChanged();
            // Starts from the online value, so every other bit keeps its state.
            byte processOutput = (byte)m_Bo.GetDataItem<int>(VAR.VarProcessOutput).ValueOnline;
            // Example: 0x03 becomes 0x02.
            ToolFunctions.PutBit(ref processOutput, (byte)0, (byte)0);
            m_Bo.DTMModule.CommModule.TransactionRequest(IOLinkWriteOutputProcessDataInfo.MakeWriteTransaction(m_Bo.DTMModule.CommModule.CommunicationReference, 
                                true, GetBytes(processOutput)), this);
        }

        public override bool PrepareToReleaseCommunication()
        {
            bool ret = base.PrepareToReleaseCommunication();
            if (ret && IsVisible)
            {
                // Set before the request, so a response cannot clear it before the wait begins.
                m_SwitchoffActive = true;
                byte processOutput = (byte)m_Bo.GetDataItem<int>(VAR.VarProcessOutput).ValueOnline;
                ToolFunctions.PutBit(ref processOutput, (byte)0, (byte)0);
                m_Bo.DTMModule.CommModule.TransactionRequest(IOLinkWriteOutputProcessDataInfo.MakeWriteTransaction(m_Bo.DTMModule.CommModule.CommunicationReference,
                                    true, GetBytes(processOutput)), this);
                // Pumps the UI message loop every 20 ms so responses can arrive while waiting. The
                // loop stops when the flag clears or after 3000 ms; an error response leaves the
                // flag set, so the wait then lasts the full 3000 ms.
                PerformanceTime swTimeout = new PerformanceTime();
                swTimeout.SetStart();
                do
                {
                    Application.DoEvents();
                    Thread.Sleep(20);

                } while (m_SwitchoffActive && swTimeout.TimeElapstMS < 3000);
            }
            return ret;
        }

        #region ITransactionCallback Member

        public void OnTransactionBlockStateChange(TransactionBlock TBlock, CWBaseDefinitions.TBLOCK_STATE blockState)
        {
        }

        public void OnTransactionResponse(BaseTransactionInfo TInfo)
        {
            // Tested first, so a process data response is handled here even if it also matches the
            // type tested below.
            if (TInfo is IOLinkWriteOutputProcessDataInfo)
            {
                IOLinkWriteOutputProcessDataInfo info = TInfo as IOLinkWriteOutputProcessDataInfo;
                // A failed write does nothing further.
                if (info.CommError == CWCommunicationReference.COMM_ERRORS.OK && info.IoLinkErrorCode == 0)
                {
                    if (m_Cmd == null)
                    {
                        // The process output command is looked up once and then cached.
                        m_Cmd = m_Bo.GetCmd((int)VAR.VarProcessOutput);
                    }
                    // Reads the process output back; that response goes to the business object.
                    m_Bo.DTMModule.CommModule.TransactionRequest(m_Cmd.GetReadTransaction(m_Bo.DTMModule.CommModule.CommunicationReference), m_Bo);
                    if (m_Bo.GetDataItem<int>(VAR.VarCSCSensorControl).Value == 0)
                    {
                        // The response to this config write returns here and ends the wait in the
                        // last branch.
                        m_Bo.DTMModule.CommModule.TransactionRequest(IOLinkWriteTransactionInfo.MakeWriteTransaction(m_Bo.DTMModule.CommModule.CommunicationReference,
                            DtmConsts.CINDEX_PDOOUTPUTCONFIG, 0, new byte[] { 0 }), this);
                    }
                    else
                    {
                        // With CSC sensor control on there is no config write, so the chain ends
                        // here.
                        m_SwitchoffActive = false;
                    }
                }
            }
            else if (TInfo is IOLinkWriteTransactionInfo)
            {
                // Any other write response, such as the config write, ends the wait whatever its
                // error state.
                m_SwitchoffActive = false;
            }
        }

        #endregion
    }
}
