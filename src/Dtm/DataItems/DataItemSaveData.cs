/*
 * Button that exports the device data to a file, using ';' as the separator.
 */
using System;
using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.DataItems;

namespace SELBERO.PF.UDCGS.Dtm.DataItems
{
    internal class DataItemSaveData : DataItem<int>
    {
        private DtmBo m_Bo;

        public DataItemSaveData(System.Enum variable, DtmBo bo) : base(variable)
        {
            m_Bo = bo;
        }

        public override void OnUIItemChanged()
        {
            base.OnUIItemChanged();
            ExportImportDeviceData serializer = new ExportImportDeviceData(m_Bo);
            serializer.CSVSeparator = ";";
            serializer.ExportToFile("");
        }
    }
}
