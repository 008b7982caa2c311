/*
 * Imports trend records from a file of values separated by ';' into the trend data item. A
 * localized error text, with "Invalid File" as the fallback, is passed for files that lack trend
 * information.
 */
using System;
using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.DataItems;

namespace SELBERO.PF.UDCGS.Dtm.DataItems
{
    internal class DataItemTrendOpen : DataItem<int>
    {
        private DtmBo m_Bo;

        public DataItemTrendOpen(System.Enum variable, DtmBo bo) : base(variable)
        {
            ReadOnlyOffline = enumReadOnlyHandling.ReadOnly;
            m_Bo = bo;
        }

        public override void OnUIItemChanged()
        {
            base.OnUIItemChanged();
            ExportImportDeviceData serializer = new ExportImportDeviceData(m_Bo);
            serializer.CSVSeparator = ";";

            serializer.ImportFromFile(VAR.VarTrendDataLoad.ToString(), VAR.VarTrendData.ToString(), m_Bo.GetLangString(VAR.MsgDataFileLoadErrorNoTrendInformation.ToString(), "Invalid File"));
        }
    }
}
