/*
 * Button that imports device data from a file of values separated by ';'.
 */
using System;
using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.DataItems;
using CWGenericBase;

namespace SELBERO.PF.UDCGS.Dtm.DataItems
{
    internal class DataItemLoadData : DataItem<int>
    {
        private DtmBo m_Bo;

        public DataItemLoadData(System.Enum variable, DtmBo bo) : base(variable)
        {
            m_Bo = bo;
        }

        public override void OnUIItemChanged()
        {
            base.OnUIItemChanged();
            ExportImportDeviceData serializer = new ExportImportDeviceData(m_Bo);
            serializer.CSVSeparator = ";";

            // Online and offline data are checked against each other only when the import
            // succeeds.
            if (serializer.ImportFromFile(""))
            {
                m_Bo.ValidateOnlineOfflineData();
            }
        }
    }
}
