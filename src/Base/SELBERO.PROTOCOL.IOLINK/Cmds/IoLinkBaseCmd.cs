using CWBaseDefinitions;
using CWGenericBase;
using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.Cmds;
using SELBERO.PROTOCOL.IOLINK.Communication;

namespace SELBERO.PROTOCOL.IOLINK.Cmds
{
    /// <summary>
    /// A command on one ISDU index, or on the input or output process data. Subclasses decode a
    /// read response in SetCmdData and build the write data in GetCmdData, addressing their data
    /// items by position (GetObject). While a response is decoded the items are those of the
    /// online data set; while write data is built, those of the data set written.
    /// </summary>
    public abstract class IoLinkBaseCmd : BaseCmd
    {
        private DATASET m_Dataset = DATASET.ONLINE;

        protected IoLinkBaseCmd(BaseBo bo, ushort iolinkindex, params int[] varIds)
            : this(bo, iolinkindex, true, varIds)
        {
        }

        /// <summary>
        /// writable: false for a command that is only read.
        /// </summary>
        protected IoLinkBaseCmd(BaseBo bo, ushort iolinkindex, bool writable, params int[] varIds)
            : base(bo, varIds)
        {
            Index = iolinkindex;
            Writable = writable;
        }

        protected IoLinkBaseCmd(BaseBo bo, enumIOLinkDirection direction, params int[] varIds)
            : base(bo, varIds)
        {
            Direction = direction;
            Writable = direction == enumIOLinkDirection.Output;
        }

        public ushort Index { get; private set; }

        /// <summary>
        /// Set for a process data command.
        /// </summary>
        public enumIOLinkDirection? Direction { get; private set; }

        public bool Writable { get; private set; }

        protected virtual bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            return false;
        }

        protected virtual byte[] GetCmdData(byte iolinksubindex)
        {
            return null;
        }

        protected CWGenericDataType GetObject(int position)
        {
            return GetObject(m_Dataset, position);
        }

        protected CWGenericDataType GetObject(DATASET dataset, int position)
        {
            return Bo.GetObject(dataset, VarIds[position]);
        }

        public override TransactionInfo GetReadTransaction(CWCommunicationReference commRef)
        {
            TransactionInfo info = Direction.HasValue
                ? (TransactionInfo)IOLinkReadProcessDataInfo.MakeReadTransaction(commRef, Direction.Value)
                : IOLinkReadTransactionInfo.MakeReadTransaction(commRef, Index, 0, true);
            info.Owner = this;
            return info;
        }

        public override TransactionInfo GetWriteTransaction(CWCommunicationReference commRef, DATASET dataset)
        {
            byte[] data;
            lock (this)
            {
                m_Dataset = dataset;
                data = GetCmdData(0);
                m_Dataset = DATASET.ONLINE;
            }
            TransactionInfo info = Direction.HasValue
                ? (TransactionInfo)IOLinkWriteOutputProcessDataInfo.MakeWriteTransaction(commRef, true, data)
                : IOLinkWriteTransactionInfo.MakeWriteTransaction(commRef, Index, 0, data);
            info.Owner = this;
            return info;
        }

        public override bool IsWrite(BaseTransactionInfo info)
        {
            return info is IOLinkWriteTransactionInfo || info is IOLinkWriteOutputProcessDataInfo;
        }

        public override bool SetResponse(BaseTransactionInfo info)
        {
            byte[] data = info is IOLinkReadProcessDataInfo ? ((IOLinkReadProcessDataInfo)info).DataResponse
                : ((IOLinkReadTransactionInfo)info).DataResponse;
            lock (this)
            {
                return SetCmdData(0, data);
            }
        }
    }
}
