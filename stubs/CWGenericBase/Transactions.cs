// Stand-in for the third-party DTM toolkit (CWGenericBase): the transaction plumbing between a
// DTM's communication object and the objects that asked for a transaction.
namespace CWGenericBase
{
    /// <summary>
    /// A transaction as it comes back to its callback; Owner is whoever built it.
    /// </summary>
    public abstract class BaseTransactionInfo
    {
        public object Owner { get; set; }
    }

    /// <summary>
    /// A transaction request of one connection.
    /// </summary>
    public class TransactionInfo : BaseTransactionInfo
    {
        public CWBaseDefinitions.TRANSACTION_TYPE Type { get; set; }

        public CWCommunicationReference CommunicationReference { get; set; }
    }

    /// <summary>
    /// Receives exactly one response per accepted transaction request.
    /// </summary>
    public interface ITransactionCallback
    {
        void OnTransactionResponse(BaseTransactionInfo TInfo);
    }

    /// <summary>
    /// Only named as a parameter type by the DTM's transaction callbacks.
    /// </summary>
    public class TransactionBlock
    {
    }

    /// <summary>
    /// Reference of an established connection; COMM_ERRORS is the transport result of process data
    /// transactions.
    /// </summary>
    public class CWCommunicationReference
    {
        public enum COMM_ERRORS
        {
            OK,
            Failed
        }

        public CWCommunicationReference(string reference)
        {
            Reference = reference;
        }

        public string Reference { get; private set; }
    }

    /// <summary>
    /// Turns transactions into the protocol's FDT communication documents and back.
    /// </summary>
    public abstract class CWBaseXMLConverter
    {
        public abstract string GetConnectRequest();

        /// <summary>
        /// Reads the connect response; returns the communication reference, or null when refused.
        /// </summary>
        public abstract string ParseConnectResponse(string response);

        public abstract string GetTransactionRequest(TransactionInfo info);

        /// <summary>
        /// Fills the transaction's response part from the response document.
        /// </summary>
        public abstract void ParseTransactionResponse(TransactionInfo info, string response);

        /// <summary>
        /// Marks a transaction that could not be carried out.
        /// </summary>
        public abstract void SetTransactionFailed(TransactionInfo info);
    }
}
