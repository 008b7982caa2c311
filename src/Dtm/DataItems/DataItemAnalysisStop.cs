/*
 * Hidden integer item whose visibility marks a running analysis. Any UI change to it ends the
 * analysis, and so does a release of communication while it is still visible. Stopping hides the
 * item, shows ButtonAnalysisTriggerActivate again and writes a single zero byte to the data
 * trigger select index. The item passes itself as the transaction callback, and both callback
 * handlers are empty, so the outcome of the write is not observed.
 */
using System;
using System.Collections.Generic;
using SELBERO.DTM.DataItems;
using SELBERO.DTM.BusinessObject;
using CWBaseDefinitions;
using CWGenericBase;
using SELBERO.PROTOCOL.IOLINK.Communication;

namespace SELBERO.PF.UDCGS.Dtm.DataItems
{
    class DataItemAnalysisStop : DataItem<int>, ITransactionCallback
    {
        private DtmBo m_Bo;
        private List<int> m_TeachList = new List<int>();

        public DataItemAnalysisStop(Enum enumitem, DtmBo bo)
            : base(enumitem, 0, false)
        {
            m_Bo = bo;
            this.IsVisible = false;
            ReadOnlyOffline = enumReadOnlyHandling.ReadOnlyOffline;
        }

        private void StopAnalysis()
        {
            this.IsVisible = false;
            m_Bo.GetDataItem(VAR.ButtonAnalysisTriggerActivate).IsVisible = true;
            m_Bo.DTMModule.CommModule.TransactionRequest(
                IOLinkWriteTransactionInfo.MakeWriteTransaction(
                    m_Bo.DTMModule.CommModule.CommunicationReference, DtmConsts.CINDEX_DATATRIGGERSELECT, 0, 
                    GetBytes((byte)0)),
                this);
        }

        public override void OnUIItemChanged()
        {
            base.OnUIItemChanged();
            StopAnalysis();
        }

        public override void OnCommunicationReleased()
        {
            base.OnCommunicationReleased();
            // The visibility check means a release sends the stop write only when an analysis is
            // still shown as running.
            if (this.IsVisible)
                StopAnalysis();
        }

        public void OnTransactionBlockStateChange(TransactionBlock TBlock, TBLOCK_STATE blockState)
        { }

        public void OnTransactionResponse(BaseTransactionInfo TInfo)
        { }
    }
}
