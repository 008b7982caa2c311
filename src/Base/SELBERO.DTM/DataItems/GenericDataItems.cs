using System;
using System.IO;
using CWBaseDefinitions;
using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.Functions;

namespace SELBERO.DTM.DataItems
{
    /// <summary>
    /// The help file of the DTM: the start page html/Index.html in the data path.
    /// </summary>
    public class DataItemHelpFileName : DataItem<string>
    {
        public DataItemHelpFileName(Enum id, BaseBo bo)
            : base(id, Path.Combine(bo.DataPath, "html/Index.html"), false)
        {
        }
    }

    /// <summary>
    /// Button: reads the device into the data set.
    /// </summary>
    public class DataItemUpload : DataItem<int>
    {
        private BaseBo m_Bo;

        public DataItemUpload(Enum id, BaseBo bo)
            : base(id)
        {
            m_Bo = bo;
        }

        public override void OnUIItemChanged()
        {
            base.OnUIItemChanged();
            m_Bo.PerformUpload();
        }
    }

    /// <summary>
    /// Button: writes the data set to the device.
    /// </summary>
    public class DataItemDownload : DataItem<int>
    {
        private BaseBo m_Bo;

        public DataItemDownload(Enum id, BaseBo bo)
            : base(id)
        {
            m_Bo = bo;
        }

        public override void OnUIItemChanged()
        {
            base.OnUIItemChanged();
            m_Bo.PerformDownload();
        }
    }

    /// <summary>
    /// The answer of the connection function when DTM and device differ: "UPLOAD" reads the
    /// device into the data set, "DOWNLOAD" writes the data set to the device, "" does neither.
    /// </summary>
    public class DataItemOnlineValidation : DataItem<string>
    {
        private BaseBo m_Bo;

        public DataItemOnlineValidation(Enum id, BaseBo bo)
            : base(id, "", false)
        {
            m_Bo = bo;
        }

        public override void OnUIItemChanged()
        {
            base.OnUIItemChanged();
            if (Value == "UPLOAD")
            {
                m_Bo.PerformUpload();
            }
            else if (Value == "DOWNLOAD")
            {
                m_Bo.PerformDownload();
            }
        }
    }

    /// <summary>
    /// Button: writes the report of a function's print tree to an HTML file and shows it.
    /// </summary>
    public class DataItemPrint : DataItem<int>
    {
        private BaseBo m_Bo;
        private int m_FunctionId;

        public DataItemPrint(Enum id, BaseBo bo, int functionId)
            : base(id)
        {
            m_Bo = bo;
            m_FunctionId = functionId;
        }

        public override void OnUIItemChanged()
        {
            base.OnUIItemChanged();
            UIStandardFunction function = (UIStandardFunction)m_Bo.GetFunction(m_FunctionId);
            string file = Path.Combine(Path.GetTempPath(), m_Bo.DTMModule.SystemTag + "_" + function.PrintVariable + ".html");
            File.WriteAllText(file, m_Bo.GetPrintMenu(function.PrintVariable.ToString()).ToHtml(m_Bo));
            m_Bo.DTMModule.OpenDocument(file);
        }
    }

    /// <summary>
    /// Button: shows the help file that another item names, at its start page.
    /// </summary>
    public class DataItemHelp : DataItem<int>
    {
        private BaseBo m_Bo;
        private Enum m_HelpFile;

        public DataItemHelp(Enum id, BaseBo bo, Enum helpFileVariable)
            : base(id)
        {
            m_Bo = bo;
            m_HelpFile = helpFileVariable;
        }

        public override void OnUIItemChanged()
        {
            base.OnUIItemChanged();
            m_Bo.OpenHelp((string)m_Bo.GetDataItem(m_HelpFile).GetValue(DATASET.DATASET0), null);
        }
    }
}
