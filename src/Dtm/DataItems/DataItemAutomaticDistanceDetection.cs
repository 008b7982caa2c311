/*
 * Device-backed integer switch that decides whether the fixed operation distance is offered. After
 * each change, VarFixedOperationDistance is hidden when the value is 1 and shown for every other
 * value, including the initial 0.
 */
using System;
using SELBERO.DTM.DataItems;

namespace SELBERO.PF.UDCGS.Dtm.DataItems
{
    class DataItemAutomaticDistanceDetection : DataItem<int>
    {
        private DtmBo m_Bo;
        public DataItemAutomaticDistanceDetection(Enum enumitem, DtmBo bo):base(enumitem, 0, true)
        {
            m_Bo = bo;
            this.IsDeviceVariable = true;
        }

        public override void OnItemChanged(bool frompersistentdata)
        {
            base.OnItemChanged(frompersistentdata);
            if (this.Value == 1)
                this.m_Bo.GetDataItem(VAR.VarFixedOperationDistance).IsVisible = false;
            else
                this.m_Bo.GetDataItem(VAR.VarFixedOperationDistance).IsVisible = true;
        }
    }
}
