/*
 * Shows the parameter items that belong to the chosen evaluation method and hides the rest. This
 * runs on every value change, including changes loaded from persistent data.
 */
using System;
using SELBERO.DTM.DataItems;
using CWGenericBase;

namespace SELBERO.PF.UDCGS.Dtm.DataItems
{
    internal class DataItemEvaluationMethod : DataItem<int>
    {
        private DtmBo m_Bo;

        public DataItemEvaluationMethod(System.Enum enumitem, DtmBo bo) : base(enumitem, 0, true)
        {
            m_Bo = bo;
            IsDeviceVariable = true;
        }

        public override void OnItemChanged(bool frompersistentdata)
        {
            base.OnItemChanged(frompersistentdata);
            switch (Value)
            {
                // Method 1 uses only the average skip count.
                case 1:
                    m_Bo.GetDataItem(VAR.VarAverageSkipCount).IsVisible = true;
                    m_Bo.GetDataItem(VAR.VarWeighting).IsVisible = false;
                    m_Bo.GetDataItem(VAR.VarSkipTime).IsVisible = false;
                    m_Bo.GetDataItem(VAR.VarAllowedDeviation).IsVisible = false;
                    break;
                // Method 2 uses weighting, skip time and allowed deviation, but not the average
                // skip count.
                case 2:
                    m_Bo.GetDataItem(VAR.VarAverageSkipCount).IsVisible = false;
                    m_Bo.GetDataItem(VAR.VarWeighting).IsVisible = true;
                    m_Bo.GetDataItem(VAR.VarSkipTime).IsVisible = true;
                    m_Bo.GetDataItem(VAR.VarAllowedDeviation).IsVisible = true;
                    break;
                // Any other value, such as 0, hides all four items.
                default:
                    m_Bo.GetDataItem(VAR.VarAverageSkipCount).IsVisible = false;
                    m_Bo.GetDataItem(VAR.VarWeighting).IsVisible = false;
                    m_Bo.GetDataItem(VAR.VarSkipTime).IsVisible = false;
                    m_Bo.GetDataItem(VAR.VarAllowedDeviation).IsVisible = false;
                    break;
            }
        }
    }
}
