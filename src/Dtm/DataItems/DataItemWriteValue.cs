/*
 * Downloads from dataset 0 the single variable whose VAR id is set as this item's value.
 */
using System;
using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.DataItems;
using CWGenericBase;
using SELBERO.DTM.General;

namespace SELBERO.PF.UDCGS.Dtm.DataItems
{
    internal class DataItemWriteValue : DataItem<int>
    {
        private DtmBo m_Bo;

        public DataItemWriteValue(System.Enum enumitem, DtmBo bo) : base(enumitem)
        {
            m_Bo = bo;
        }

        public override void OnUIItemChanged()
        {
            base.OnUIItemChanged();
            // The integer is turned into text and parsed as a VAR, with VAR.Invalid as the
            // fallback; in that case nothing is downloaded.
            VAR varid = ToolFunctions.ParseEnum<VAR>(Value.ToString(), VAR.Invalid);
            if (varid != VAR.Invalid)
            {
                m_Bo.DownloadValue((int)varid, CWBaseDefinitions.DATASET.DATASET0);
            }
        }
   }
}
