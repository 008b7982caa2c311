using CWGenericBase;

namespace SELBERO.DTM.Communication
{
    /// <summary>
    /// Transport result of a parameter transaction.
    /// </summary>
    public enum enumCommError
    {
        CE_NOERROR,
        CE_FAILED
    }

    /// <summary>
    /// A converter that also tells when the channel refused a connect request.
    /// </summary>
    public abstract class BaseXMLConverter : CWBaseXMLConverter
    {
        public delegate void DelegateOnConnectRequestFailed(string reason);

        public event DelegateOnConnectRequestFailed OnConnectRequestFailed;

        internal void ConnectRequestFailed(string reason)
        {
            DelegateOnConnectRequestFailed handler = OnConnectRequestFailed;
            if (handler != null)
            {
                handler(reason);
            }
        }
    }

    /// <summary>
    /// Checks a new connection before the DTM goes online: it may ask the device, then answers
    /// with accepted (true) or refused.
    /// </summary>
    public abstract class ConnectValidator
    {
        public abstract void Validate(BaseComm comm, System.Action<bool> result);

        /// <summary>
        /// Why the last connection was refused.
        /// </summary>
        public abstract string RefusalText { get; }
    }

    public class CommConfiguration
    {
        /// <summary>
        /// Connect as soon as the frame hands over the communication channel.
        /// </summary>
        public bool DirectConnect { get; set; }
    }
}
