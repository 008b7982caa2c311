/*
 * Imports teach-in data from a file of values separated by ';' into the teach-in data item. A
 * localized error text, with "Invalid File" as the fallback, is passed for files that lack
 * teach-in information.
 */
using System;
using SELBERO.DTM.DataItems;
using SELBERO.DTM.BusinessObject;
using CWGenericBase;

namespace SELBERO.PF.UDCGS.Dtm.DataItems
{
    internal class DataItemTeachinOpen : DataItem<int>
    {
        private DtmBo m_Bo;

        public DataItemTeachinOpen(System.Enum variable, DtmBo bo) : base(variable)
        {
            ReadOnlyOffline = enumReadOnlyHandling.ReadOnly;
            m_Bo = bo;
        }

        public override void OnUIItemChanged()
        {
            base.OnUIItemChanged();
            ExportImportDeviceData serializer = new ExportImportDeviceData(m_Bo);
            serializer.CSVSeparator = ";";

            serializer.ImportFromFile(VAR.VarTeachinDataLoad.ToString(), VAR.VarTeachinData.ToString(), m_Bo.GetLangString(VAR.MsgDataFileLoadErrorNoTeachInformation.ToString(), "Invalid File"));
        }
    }
}
