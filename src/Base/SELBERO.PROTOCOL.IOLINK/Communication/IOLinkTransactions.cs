using CWGenericBase;
using SELBERO.DTM.Communication;

namespace SELBERO.PROTOCOL.IOLINK.Communication
{
    public enum enumIOLinkDirection
    {
        Input,
        Output
    }

    /// <summary>
    /// An IO-Link transaction with the device's error answer (ISDU ErrorCode and AdditionalCode,
    /// 0 when it succeeded).
    /// </summary>
    public abstract class IOLinkTransactionInfo : TransactionInfo
    {
        public byte IoLinkErrorCode { get; internal set; }

        public byte IoLinkAdditionalCode { get; internal set; }
    }

    /// <summary>
    /// ISDU write of DataRequest to WriteIndex/SubIndex.
    /// </summary>
    public class IOLinkWriteTransactionInfo : IOLinkTransactionInfo
    {
        public ushort WriteIndex { get; private set; }

        public byte SubIndex { get; private set; }

        public byte[] DataRequest { get; private set; }

        public enumCommError CommError { get; internal set; }

        public static IOLinkWriteTransactionInfo MakeWriteTransaction(CWCommunicationReference commref, ushort index, byte subindex, byte[] data)
        {
            return new IOLinkWriteTransactionInfo { CommunicationReference = commref, WriteIndex = index, SubIndex = subindex, DataRequest = data };
        }
    }

    /// <summary>
    /// ISDU read of ReadIndex/SubIndex; the device's data comes back in DataResponse.
    /// </summary>
    public class IOLinkReadTransactionInfo : IOLinkTransactionInfo
    {
        public ushort ReadIndex { get; private set; }

        public byte SubIndex { get; private set; }

        /// <summary>
        /// Read through the ISDU channel (not the direct parameter page).
        /// </summary>
        public bool Isdu { get; private set; }

        public byte[] DataResponse { get; internal set; }

        public enumCommError CommError { get; internal set; }

        public static IOLinkReadTransactionInfo MakeReadTransaction(CWCommunicationReference commref, ushort index, byte subindex, bool isdu)
        {
            return new IOLinkReadTransactionInfo { CommunicationReference = commref, ReadIndex = index, SubIndex = subindex, Isdu = isdu };
        }
    }

    /// <summary>
    /// Read of the input or output process data.
    /// </summary>
    public class IOLinkReadProcessDataInfo : IOLinkTransactionInfo
    {
        public enumIOLinkDirection Direction { get; private set; }

        public byte[] DataResponse { get; internal set; }

        public CWCommunicationReference.COMM_ERRORS CommError { get; internal set; }

        public static IOLinkReadProcessDataInfo MakeReadTransaction(CWCommunicationReference commref, enumIOLinkDirection direction)
        {
            return new IOLinkReadProcessDataInfo { CommunicationReference = commref, Direction = direction };
        }
    }

    /// <summary>
    /// Write of the output process data, marked valid or not.
    /// </summary>
    public class IOLinkWriteOutputProcessDataInfo : IOLinkTransactionInfo
    {
        public bool Valid { get; private set; }

        public byte[] DataRequest { get; private set; }

        public CWCommunicationReference.COMM_ERRORS CommError { get; internal set; }

        public static IOLinkWriteOutputProcessDataInfo MakeWriteTransaction(CWCommunicationReference commref, bool valid, byte[] data)
        {
            return new IOLinkWriteOutputProcessDataInfo { CommunicationReference = commref, Valid = valid, DataRequest = data };
        }
    }
}
