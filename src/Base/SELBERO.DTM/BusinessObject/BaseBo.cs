using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using CWBaseDefinitions;
using CWGenericBase;
using SELBERO.DTM.Cmds;
using SELBERO.DTM.DataItems;
using SELBERO.DTM.DeviceDescription;
using SELBERO.DTM.Functions;
using SELBERO.DTM.General;
using SELBERO.DTM.Printing;

namespace SELBERO.DTM.BusinessObject
{
    /// <summary>
    /// The business object of a DTM: its data items, functions, device commands, cyclic readers
    /// and print tree for the chosen device type, the language texts, and the data set jobs
    /// (upload, download, compare, reset, import and export). It is the callback of the command
    /// transactions and puts their answers into the data items.
    /// </summary>
    public abstract class BaseBo : ITransactionCallback
    {
        public const string CLANGUAGEFILE = "Language/Texts.en.xml";

        private List<DataItem> m_Items = new List<DataItem>();
        private Dictionary<int, DataItem> m_ItemsById = new Dictionary<int, DataItem>();
        private Dictionary<string, DataItem> m_ItemsByName = new Dictionary<string, DataItem>();
        private List<BaseFunction> m_Functions = new List<BaseFunction>();
        private List<BaseCmd> m_Cmds = new List<BaseCmd>();
        private List<CyclicCmdReader> m_CyclicReaders = new List<CyclicCmdReader>();
        private List<PrintRootMenu> m_PrintMenus = new List<PrintRootMenu>();
        private List<KeyValuePair<HashSet<BaseTransactionInfo>, Action>> m_Blocks = new List<KeyValuePair<HashSet<BaseTransactionInfo>, Action>>();
        private LanguageTable m_Texts;
        private DeviceDescriptorList m_DeviceDescriptorList;
        private bool m_ReadOnConnect;
        private bool m_CompareOnConnect;
        private int m_ValidateVarId = -1;
        private int m_LastValidationFailVarId = -1;
        private volatile bool m_CyclicPaused;
        private Timer m_CyclicTimer;
        private int m_Polling;

        /// <summary>
        /// readonconnect: read the device when the communication is established; compareonconnect:
        /// then compare it with the data set and offer the connection function when they differ.
        /// </summary>
        protected BaseBo(string datapath, bool readonconnect, bool compareonconnect)
        {
            DataPath = datapath;
            Tracer = new Tracer();
            m_ReadOnConnect = readonconnect;
            m_CompareOnConnect = compareonconnect;
            m_Texts = new LanguageTable(Path.Combine(datapath, CLANGUAGEFILE));
        }

        public string DataPath { get; private set; }

        public Tracer Tracer { get; private set; }

        public BaseDTM DTMModule { get; internal set; }

        #region DTM identity
        protected virtual string DtmDescription
        {
            get { return ""; }
        }

        protected virtual string DtmName
        {
            get { return ""; }
        }

        protected virtual string DtmVendorName
        {
            get { return ""; }
        }

        protected virtual string DtmMainVersion
        {
            get { return ""; }
        }

        protected virtual string DtmVersion
        {
            get { return ""; }
        }

        protected virtual DateTime DtmVersionDate
        {
            get { return DateTime.MinValue; }
        }

        protected virtual IList<DeviceBusCategory> DtmBusCategoryList
        {
            get { return new List<DeviceBusCategory>(); }
        }

        /// <summary>
        /// The bus category the DTM connects with (the first of DtmBusCategoryList).
        /// </summary>
        internal string BusCategory
        {
            get { return DtmBusCategoryList.Count > 0 ? DtmBusCategoryList[0].BusCategory : ""; }
        }

        /// <summary>
        /// DTM name, versions, vendor, date and description, as the report heading shows them.
        /// </summary>
        internal string DtmIdentity
        {
            get
            {
                return DtmName + " " + DtmMainVersion + " (" + DtmVersion + "), " + DtmVendorName + ", "
                    + DtmVersionDate.ToString("yyyy-MM-dd") + ": " + DtmDescription;
            }
        }
        #endregion

        #region device type and data set
        protected abstract DeviceDescriptorList GetDeviceDescriptorList();

        public DeviceDescriptorList DeviceDescriptorList
        {
            get
            {
                if (m_DeviceDescriptorList == null)
                {
                    m_DeviceDescriptorList = GetDeviceDescriptorList();
                }
                return m_DeviceDescriptorList;
            }
        }

        /// <summary>
        /// The device type the data set was set up for.
        /// </summary>
        public DeviceDescriptor DeviceDescriptor { get; private set; }

        protected abstract void OnInitializeDataset(DeviceDescriptor devdesc);

        /// <summary>
        /// Sets up the data set for the named device type; every item is then evaluated once with
        /// OnItemChanged(true).
        /// </summary>
        internal bool InitializeDataset(string deviceType)
        {
            DeviceDescriptor devdesc = DeviceDescriptorList.GetDescriptionByName(deviceType);
            if (devdesc == null)
            {
                return false;
            }
            DeviceDescriptor = devdesc;
            m_Items.Clear();
            m_ItemsById.Clear();
            m_ItemsByName.Clear();
            m_Functions.Clear();
            m_Cmds.Clear();
            m_CyclicReaders.Clear();
            m_PrintMenus.Clear();
            OnInitializeDataset(devdesc);
            EvaluateItems();
            return true;
        }

        private void EvaluateItems()
        {
            foreach (DataItem item in m_Items)
            {
                item.OnItemChanged(true);
            }
        }

        public void AddDataItem(DataItem item)
        {
            item.Owner = this;
            m_Items.Add(item);
            m_ItemsById[item.Id] = item;
            m_ItemsByName[item.Name] = item;
        }

        public IList<DataItem> DataItems
        {
            get { return m_Items.AsReadOnly(); }
        }

        public DataItem GetDataItem(Enum id)
        {
            return GetDataItem(Convert.ToInt32(id));
        }

        public DataItem<T> GetDataItem<T>(Enum id)
        {
            return GetDataItem(id) as DataItem<T>;
        }

        public DataItem GetDataItem(int id)
        {
            DataItem item;
            return m_ItemsById.TryGetValue(id, out item) ? item : null;
        }

        public DataItem GetDataItem(string name)
        {
            DataItem item;
            return m_ItemsByName.TryGetValue(name, out item) ? item : null;
        }

        /// <summary>
        /// The value of item id in a data set, or null when there is no such item.
        /// </summary>
        public CWGenericDataType GetObject(DATASET dataset, int id)
        {
            DataItem item = GetDataItem(id);
            return item == null ? null : new DataItemValue(item, dataset);
        }

        /// <summary>
        /// The items that record a UI write: the name of the item written, and of the last one
        /// whose value was refused.
        /// </summary>
        public void SetValidationVariables(int validatevarid, int lastvalidationfailvarid)
        {
            m_ValidateVarId = validatevarid;
            m_LastValidationFailVarId = lastvalidationfailvarid;
        }
        #endregion

        #region functions, commands and printing
        public void AddFunction(BaseFunction function)
        {
            m_Functions.Add(function);
        }

        public IList<BaseFunction> Functions
        {
            get { return m_Functions.AsReadOnly(); }
        }

        public BaseFunction GetFunction(int id)
        {
            return m_Functions.Find(f => f.Id == id);
        }

        /// <summary>
        /// Registers a command: upload reads it on connect and upload, uploadtodataset also takes
        /// the upload into the offline data set, download writes it on download.
        /// </summary>
        public void AddCmd(BaseCmd cmd, bool uploadtodataset, bool download, bool upload)
        {
            cmd.UploadToDataset = uploadtodataset;
            cmd.Download = download;
            cmd.Upload = upload;
            m_Cmds.Add(cmd);
        }

        /// <summary>
        /// The first command registered for data item varId, or null.
        /// </summary>
        public BaseCmd GetCmd(int varId)
        {
            return m_Cmds.Find(c => c.Serves(varId));
        }

        public void AddCyclicDataReader(CyclicCmdReader reader)
        {
            m_CyclicReaders.Add(reader);
        }

        /// <summary>
        /// Resumes the cyclic readers.
        /// </summary>
        public void CyclicDataReaderStart()
        {
            m_CyclicPaused = false;
        }

        /// <summary>
        /// Pauses the cyclic readers; a read already sent is still answered.
        /// </summary>
        public void CyclicDataReaderStop()
        {
            m_CyclicPaused = true;
        }

        private void PollCyclicReaders(object state)
        {
            if (m_CyclicPaused || !IsCommunicationSet || Interlocked.Exchange(ref m_Polling, 1) == 1)
            {
                return;
            }
            try
            {
                DateTime now = DateTime.Now;
                foreach (CyclicCmdReader reader in m_CyclicReaders)
                {
                    if (!m_CyclicPaused)
                    {
                        reader.Poll(now);
                    }
                }
            }
            finally
            {
                m_Polling = 0;
            }
        }

        public void AddPrintMenu(PrintRootMenu menu)
        {
            m_PrintMenus.Add(menu);
        }

        public PrintRootMenu GetPrintMenu(string title)
        {
            return m_PrintMenus.Find(m => m.Title == title);
        }
        #endregion

        #region texts
        /// <summary>
        /// The text of textId in the language file, or defaultText.
        /// </summary>
        public string GetLangString(string textId, string defaultText)
        {
            return m_Texts.GetText(textId) ?? defaultText;
        }

        /// <summary>
        /// A message text with info put in at its {0}; without a text for msgId, info itself.
        /// </summary>
        public string GetLangStringMsg(string msgId, string info)
        {
            string text = m_Texts.GetText(msgId);
            if (text == null)
            {
                return info;
            }
            return text.Replace("{0}", info);
        }

        /// <summary>
        /// The value texts of textId: the choices a page offers.
        /// </summary>
        public IList<KeyValuePair<int, string>> GetLangChoices(string textId)
        {
            return m_Texts.GetChoices(textId);
        }

        /// <summary>
        /// Shows an error message box with the text of msgId.
        /// </summary>
        public void ErrorMessage(string msgId, string info)
        {
            DTMModule.Dialog.FdtMessageBox(GetLangStringMsg(msgId, info), MSGBOXTYPE.MB_ERROR, MSGBOXBTNGROUP.MBG_OK, MSGBOXBTN.MBB_OK);
        }
        #endregion

        #region communication
        public bool IsCommunicationSet
        {
            get { return DTMModule != null && DTMModule.CommModule.IsOnline; }
        }

        /// <summary>
        /// Raised with true once the DTM is online, with false after the communication was released.
        /// </summary>
        public event Action<bool> CommunicationStateChanged;

        private void RaiseCommunicationStateChanged(bool online)
        {
            Action<bool> handler = CommunicationStateChanged;
            if (handler != null)
            {
                handler(online);
            }
        }

        internal void OnCommunicationEstablished()
        {
            m_CyclicPaused = false;
            foreach (CyclicCmdReader reader in m_CyclicReaders)
            {
                reader.Restart();
            }
            if (m_CyclicTimer == null)
            {
                m_CyclicTimer = new Timer(PollCyclicReaders, null, 50, 50);
            }
            RaiseCommunicationStateChanged(true);
            if (m_ReadOnConnect)
            {
                SendBlock(m_Cmds.FindAll(c => c.Upload), false, m_CompareOnConnect ? (Action)ValidateOnlineOfflineData : null);
            }
        }

        /// <summary>
        /// Asks each item in turn; the first that answers false keeps the communication.
        /// </summary>
        internal bool PrepareToReleaseCommunication()
        {
            foreach (DataItem item in m_Items)
            {
                if (!item.PrepareToReleaseCommunication())
                {
                    return false;
                }
            }
            return true;
        }

        internal void OnCommunicationReleased()
        {
            if (m_CyclicTimer != null)
            {
                m_CyclicTimer.Dispose();
                m_CyclicTimer = null;
            }
            lock (m_Blocks)
            {
                m_Blocks.Clear();
            }
            foreach (DataItem item in m_Items)
            {
                item.OnCommunicationReleased();
            }
            foreach (DataItem item in m_Items)
            {
                if (item.ResetOnlineValueOnDisconnect)
                {
                    item.Reset(DATASET.ONLINE);
                }
                if (item.ResetOfflineValueOnDisconnect)
                {
                    item.Reset(DATASET.DATASET0);
                }
            }
            RaiseCommunicationStateChanged(false);
        }

        /// <summary>
        /// Reads every upload command; where a command uploads into the data set, the values read
        /// become the offline values too.
        /// </summary>
        public void PerformUpload()
        {
            SendBlock(m_Cmds.FindAll(c => c.Upload), true, null);
        }

        /// <summary>
        /// Writes every download command with the offline values.
        /// </summary>
        public void PerformDownload()
        {
            if (!IsCommunicationSet)
            {
                return;
            }
            List<BaseTransactionInfo> infos = new List<BaseTransactionInfo>();
            foreach (BaseCmd cmd in m_Cmds.FindAll(c => c.Download))
            {
                infos.Add(cmd.GetWriteTransaction(DTMModule.CommModule.CommunicationReference));
            }
            Send(infos, null);
        }

        /// <summary>
        /// Writes the command that downloads item varId, with the values of a data set.
        /// </summary>
        public bool DownloadValue(int varId, DATASET dataset)
        {
            BaseCmd cmd = GetDownloadCmd(varId);
            if (cmd == null || !IsCommunicationSet)
            {
                return false;
            }
            return DTMModule.CommModule.TransactionRequest(cmd.GetWriteTransaction(DTMModule.CommModule.CommunicationReference, dataset), this);
        }

        private BaseCmd GetDownloadCmd(int varId)
        {
            return m_Cmds.Find(c => c.Download && c.Serves(varId));
        }

        /// <summary>
        /// Writes, as one block, the command that downloads each item, with the offline values;
        /// done runs once all of them are answered.
        /// </summary>
        internal void DownloadValues(List<DataItem> items, Action done)
        {
            List<BaseTransactionInfo> infos = new List<BaseTransactionInfo>();
            foreach (DataItem item in items)
            {
                BaseCmd cmd = GetDownloadCmd(item.Id);
                if (cmd != null)
                {
                    infos.Add(cmd.GetWriteTransaction(DTMModule.CommModule.CommunicationReference));
                }
            }
            Send(infos, done);
        }

        /// <summary>
        /// Reads, as one block, the command that holds each item into the online values; done runs
        /// once all of them are answered.
        /// </summary>
        internal void ReadValues(List<DataItem> items, Action done)
        {
            List<BaseCmd> cmds = new List<BaseCmd>();
            foreach (DataItem item in items)
            {
                BaseCmd cmd = GetCmd(item.Id);
                if (cmd != null && !cmds.Contains(cmd))
                {
                    cmds.Add(cmd);
                }
            }
            SendBlock(cmds, false, done);
        }

        public bool TriggerVariableDownload(DataItem item)
        {
            return DownloadValue(item.Id, DATASET.DATASET0);
        }

        /// <summary>
        /// While online: marks the device variables whose offline value differs from the device
        /// and, if any does, asks the frame for the connection function.
        /// </summary>
        public void ValidateOnlineOfflineData()
        {
            if (!IsCommunicationSet)
            {
                return;
            }
            bool differ = false;
            foreach (DataItem item in m_Items)
            {
                if (item.IsDeviceVariable)
                {
                    item.ToBeWritten = item.IsDifferentFromDevice;
                    differ |= item.ToBeWritten;
                }
            }
            BaseFunction connection = m_Functions.Find(f => f.FunctionType == enumFunctionType.Connection);
            if (differ && connection != null)
            {
                DTMModule.OpenFunction(connection.Id);
            }
        }

        private void SendBlock(List<BaseCmd> cmds, bool todataset, Action done)
        {
            if (!IsCommunicationSet)
            {
                return;
            }
            List<BaseTransactionInfo> infos = new List<BaseTransactionInfo>();
            foreach (BaseCmd cmd in cmds)
            {
                TransactionInfo info = cmd.GetReadTransaction(DTMModule.CommModule.CommunicationReference);
                info.Type = todataset ? TRANSACTION_TYPE.Normal : TRANSACTION_TYPE.ReadOnly;
                infos.Add(info);
            }
            Send(infos, done);
        }

        /// <summary>
        /// Sends the transactions; done runs once all of them are answered.
        /// </summary>
        private void Send(List<BaseTransactionInfo> infos, Action done)
        {
            HashSet<BaseTransactionInfo> pending = new HashSet<BaseTransactionInfo>(infos);
            if (pending.Count == 0)
            {
                if (done != null)
                {
                    done();
                }
                return;
            }
            lock (m_Blocks)
            {
                m_Blocks.Add(new KeyValuePair<HashSet<BaseTransactionInfo>, Action>(pending, done));
            }
            foreach (TransactionInfo info in infos)
            {
                if (!DTMModule.CommModule.TransactionRequest(info, this))
                {
                    BlockAnswered(info);
                }
            }
        }

        private void BlockAnswered(BaseTransactionInfo info)
        {
            Action done = null;
            lock (m_Blocks)
            {
                int i = m_Blocks.FindIndex(b => b.Key.Remove(info));
                if (i < 0 || m_Blocks[i].Key.Count > 0)
                {
                    return;
                }
                done = m_Blocks[i].Value;
                m_Blocks.RemoveAt(i);
            }
            if (done != null)
            {
                done();
            }
        }

        /// <summary>
        /// A readable text of a failed transaction; "" when it succeeded.
        /// </summary>
        protected virtual string GetErrorText(BaseTransactionInfo info)
        {
            return "";
        }

        /// <summary>
        /// Answers of command transactions: a read goes into the online values (and, for a normal
        /// read of an upload-to-data-set command, into the offline values); after a write the
        /// device holds the offline values. A refused write is reported.
        /// </summary>
        public void OnTransactionResponse(BaseTransactionInfo TInfo)
        {
            BaseCmd cmd = TInfo.Owner as BaseCmd;
            if (cmd != null)
            {
                string error = GetErrorText(TInfo);
                if (cmd.IsWrite(TInfo))
                {
                    if (error != "")
                    {
                        DTMModule.Events.OnErrorMessage(error);
                    }
                    else
                    {
                        CopyValues(cmd, DATASET.DATASET0, DATASET.ONLINE);
                    }
                }
                else if (error == "" && cmd.SetResponse(TInfo) && cmd.UploadToDataset
                    && ((TransactionInfo)TInfo).Type == TRANSACTION_TYPE.Normal)
                {
                    CopyValues(cmd, DATASET.ONLINE, DATASET.DATASET0);
                }
            }
            BlockAnswered(TInfo);
        }

        private void CopyValues(BaseCmd cmd, DATASET from, DATASET to)
        {
            foreach (int id in cmd.VarIds)
            {
                DataItem item = GetDataItem(id);
                if (item != null)
                {
                    item.SetValue(to, item.GetValue(from));
                    item.ToBeWritten = false;
                }
            }
        }
        /// <summary>
        /// Shows the help: the page contextId (relative to the data path) or, without one, helpFile.
        /// </summary>
        public bool OpenHelp(string helpFile, string contextId)
        {
            string page = string.IsNullOrEmpty(contextId) ? helpFile : Path.Combine(DataPath, contextId.Replace('\\', '/'));
            return DTMModule.OpenDocument(page);
        }
        #endregion

        #region data set jobs
        /// <summary>
        /// Writes a value as the user entered it on a page: into the offline data set, then the
        /// item's OnUIItemChanged. A write into the ONLINE data set is also sent to the device.
        /// False when the value does not fit the item.
        /// </summary>
        public bool WriteGUIValue(DATASET dataset, int id, object value)
        {
            DataItem item = GetDataItem(id);
            SetValidationValue(m_ValidateVarId, item.Name);
            if (!WriteValue(item, value))
            {
                SetValidationValue(m_LastValidationFailVarId, item.Name);
                return false;
            }
            item.OnUIItemChanged();
            if (dataset == DATASET.ONLINE)
            {
                DownloadValue(id, DATASET.DATASET0);
            }
            return true;
        }

        private void SetValidationValue(int id, string name)
        {
            DataItem item = GetDataItem(id);
            if (item != null)
            {
                item.SetValue(DATASET.DATASET0, name);
            }
        }

        /// <summary>
        /// Sets an offline value; a device variable is then marked to be written. False when the
        /// value does not fit the item.
        /// </summary>
        public bool WriteValue(DataItem item, object value)
        {
            try
            {
                item.SetValue(DATASET.DATASET0, value);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                return false;
            }
            if (item.IsDeviceVariable)
            {
                item.ToBeWritten = true;
            }
            return true;
        }

        /// <summary>
        /// After the user confirms msgId: the persistent items that support it get their
        /// default values.
        /// </summary>
        public void ResetAllValuesToDefault(string msgId)
        {
            if (DTMModule.Dialog.FdtMessageBox(GetLangStringMsg(msgId, ""), MSGBOXTYPE.MB_QUESTION, MSGBOXBTNGROUP.MBG_OK_CANCEL, MSGBOXBTN.MBB_CANCEL) != MSGBOXBTN.MBB_OK)
            {
                return;
            }
            foreach (DataItem item in m_Items)
            {
                if (item.IsPersistent && item.SupportResetToDefault)
                {
                    WriteValue(item, item.DefaultObject);
                }
            }
        }

        /// <summary>
        /// Adds the persistent items' offline values to rootNode, as Variable elements.
        /// </summary>
        public virtual bool ExportVariables(XmlDocument xmldoc, XmlNode rootNode, EXPORT exportMode)
        {
            foreach (DataItem item in m_Items)
            {
                if (item.IsPersistent)
                {
                    XmlElement variable = xmldoc.CreateElement("Variable", rootNode.NamespaceURI);
                    variable.SetAttribute("name", item.Name);
                    variable.SetAttribute("value", Convert.ToString(item.GetValue(DATASET.DATASET0), System.Globalization.CultureInfo.InvariantCulture));
                    rootNode.AppendChild(variable);
                }
            }
            return true;
        }

        /// <summary>
        /// Takes the Variable elements below rootNode into the persistent items. Persistent data is
        /// restored silently and then evaluated with OnItemChanged(true); other values are written
        /// as new values.
        /// </summary>
        public void ImportVariables(XmlNode rootNode, bool frompersistentdata)
        {
            foreach (XmlNode node in rootNode.ChildNodes)
            {
                XmlElement variable = node as XmlElement;
                DataItem item = variable == null || variable.LocalName != "Variable" ? null : GetDataItem(variable.GetAttribute("name"));
                if (item == null || !item.IsPersistent)
                {
                    continue;
                }
                if (frompersistentdata)
                {
                    item.Restore(variable.GetAttribute("value"));
                }
                else
                {
                    WriteValue(item, variable.GetAttribute("value"));
                }
            }
            if (frompersistentdata)
            {
                EvaluateItems();
            }
        }
        #endregion
    }
}
