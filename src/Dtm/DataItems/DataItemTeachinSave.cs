/*
 * Button that exports the teach-in data item to a file, using ';' as the separator; offline it is
 * read-only.
 */
using System;
using SELBERO.DTM.DataItems;
using SELBERO.DTM.BusinessObject;

namespace SELBERO.PF.UDCGS.Dtm.DataItems
{
    internal class DataItemTeachinSave : DataItem<int>
    {
        private DtmBo m_Bo;

        public DataItemTeachinSave(System.Enum variable, DtmBo bo) : base(variable)
        {
            ReadOnlyOffline = enumReadOnlyHandling.ReadOnlyOffline;
            m_Bo = bo;
        }

        public override void OnUIItemChanged()
        {
            base.OnUIItemChanged();
            ExportImportDeviceData serializer = new ExportImportDeviceData(m_Bo);
            serializer.CSVSeparator = ";";

            serializer.ExportToFile(VAR.VarTeachinData.ToString());
        }
    }
}
