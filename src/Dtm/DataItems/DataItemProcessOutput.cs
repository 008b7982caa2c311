/*
 * Mirrors the online process output into the analysis transmitter buttons: each online change
 * reads bit 0 and shows exactly one of the activate and deactivate buttons.
 */
using System;
using SELBERO.DTM.DataItems;
using SELBERO.DTM.General;

namespace SELBERO.PF.UDCGS.Dtm.DataItems
{
    class DataItemProcessOutput:DataItem<int>
    {
        private DtmBo m_Bo;

        public DataItemProcessOutput(Enum enumitem, DtmBo bo)
            : base(enumitem, 0, false)
        {
            m_Bo = bo;
        }

        public override void OnOnlineItemChanged()
        {
            base.OnOnlineItemChanged();
            // The cast to byte keeps only the low 8 bits, and a set bit 0 means the transmitter is
            // off; for example, online value 3 shows Activate and hides Deactivate.
            bool transmitterOff = ToolFunctions.GetBit((byte)this.ValueOnline,0)==1;

            this.m_Bo.GetDataItem(VAR.ButtonAnalysisTransmitterDeactivate).IsVisible = !transmitterOff;
            this.m_Bo.GetDataItem(VAR.ButtonAnalysisTransmitterActivate).IsVisible = transmitterOff;
        }
    }
}
