/*
 * Keeps the CSC sensor control item in step with the selected parameter set: set 4 turns it on
 * with 1, and any other set turns it off with 0.
 */
using System;
using SELBERO.DTM.DataItems;

namespace SELBERO.PF.UDCGS.Dtm.DataItems
{
    internal class DataItemSelectedParameterSet : DataItem<int>
    {
        private DtmBo m_Bo;

        public DataItemSelectedParameterSet(System.Enum enumitem, DtmBo bo) : base(enumitem, 0, true)
        {
            m_Bo = bo;
            IsDeviceVariable = true;
        }

        public override void OnUIItemChanged()
        {
            base.OnUIItemChanged();
            DataItem<int> csc = m_Bo.GetDataItem<int>(VAR.VarCSCSensorControl);
            if (Value == 4)
            {
                csc.Value = 1;
            }
            else
            {
                csc.Value = 0;
            }
            // Offline only the stored value changes; online it is downloaded at once.
            if (m_Bo.IsCommunicationSet)
            {
                m_Bo.TriggerVariableDownload(csc);
            }
        }
    }
}
