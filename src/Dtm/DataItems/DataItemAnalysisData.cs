/*
 * Holds the string result of an analysis. After each change it enables the ButtonAnalysisSaveFile
 * item for offline use only when that string is non-empty, so saving needs an existing result.
 */
using System;
using SELBERO.DTM.DataItems;
using SELBERO.DTM.BusinessObject;

namespace SELBERO.PF.UDCGS.Dtm.DataItems
{
    class DataItemAnalysisData : DataItem<string>
    {
        private DtmBo m_Bo;
        private int m_OldValue = -1;

        public DataItemAnalysisData(Enum enumitem, DtmBo bo):
            base(enumitem, "", false)
        {
            m_Bo = bo;
            this.ResetOfflineValueOnDisconnect = true;
        }

        public override void OnItemChanged(bool frompersistentdata)
        {
            base.OnItemChanged(frompersistentdata);
            this.m_Bo.GetDataItem(VAR.ButtonAnalysisSaveFile).IsEnabledOffline = string.IsNullOrEmpty(this.Value)? false: true;
        }
    }
}
