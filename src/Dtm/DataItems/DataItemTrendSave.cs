/*
 * Exports the trend data item to a file of values separated by ';' and then empties it, so later
 * records start a new trend.
 */
using System;
using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.DataItems;

namespace SELBERO.PF.UDCGS.Dtm.DataItems
{
    internal class DataItemTrendSave : DataItem<int>
    {
        private DtmBo m_Bo;

        public DataItemTrendSave(System.Enum variable, DtmBo bo) : base(variable)
        {
            ReadOnlyOffline = enumReadOnlyHandling.ReadOnlyOffline;
            m_Bo = bo;
        }

        public override void OnUIItemChanged()
        {
            base.OnUIItemChanged();
            ExportImportDeviceData serializer = new ExportImportDeviceData(m_Bo);
            serializer.CSVSeparator = ";";
            serializer.ExportToFile(VAR.VarTrendData.ToString());
            // Cleared after the export whether or not a file was written.
            m_Bo.GetDataItem<string>(VAR.VarTrendData).Value = "";
        }
    }
}
