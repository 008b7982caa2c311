using System;
using CWBaseDefinitions;
using CWGenericBase;
using SELBERO.DTM.BusinessObject;

namespace SELBERO.DTM.Cmds
{
    /// <summary>
    /// A device command: it reads the device into its data items and writes them to the device.
    /// VarIds are the data items it serves, in the order its subclass addresses them.
    /// </summary>
    public abstract class BaseCmd
    {
        protected BaseCmd(BaseBo bo, int[] varIds)
        {
            Bo = bo;
            VarIds = varIds;
        }

        public BaseBo Bo { get; private set; }

        public int[] VarIds { get; private set; }

        /// <summary>
        /// Read on connect and on upload.
        /// </summary>
        public bool Upload { get; internal set; }

        /// <summary>
        /// An upload also takes the values read into the offline data set.
        /// </summary>
        public bool UploadToDataset { get; internal set; }

        /// <summary>
        /// Written on download.
        /// </summary>
        public bool Download { get; internal set; }

        public bool Serves(int varId)
        {
            return Array.IndexOf(VarIds, varId) >= 0;
        }

        public abstract TransactionInfo GetReadTransaction(CWCommunicationReference commRef);

        /// <summary>
        /// A write of the items' offline values.
        /// </summary>
        public TransactionInfo GetWriteTransaction(CWCommunicationReference commRef)
        {
            return GetWriteTransaction(commRef, DATASET.DATASET0);
        }

        public abstract TransactionInfo GetWriteTransaction(CWCommunicationReference commRef, DATASET dataset);

        public abstract bool IsWrite(BaseTransactionInfo info);

        /// <summary>
        /// Puts a successful read response into the items' online values; true when it did.
        /// </summary>
        public abstract bool SetResponse(BaseTransactionInfo info);
    }
}
