using System;
using System.Collections.Generic;
using System.Threading;
using CWBaseDefinitions;
using CWGenericBase;
using Jigfdt.Fdt100;
using SELBERO.DTM.BusinessObject;

namespace SELBERO.DTM.Communication
{
    /// <summary>
    /// The DTM's communication object. It connects through the channel the frame hands over,
    /// has the connection checked by the connect validator, and sends each transaction, encoded by
    /// the converter, to the channel. Every accepted request gets exactly one answer on its
    /// callback; after the connection ends, open requests are answered as failed.
    /// </summary>
    public abstract class BaseComm : IFdtCommunicationEvents
    {
        private IFdtCommunication m_Channel;
        private CWBaseXMLConverter m_Converter;
        private ConnectValidator m_Validator;
        private Dictionary<string, KeyValuePair<TransactionInfo, ITransactionCallback>> m_Pending = new Dictionary<string, KeyValuePair<TransactionInfo, ITransactionCallback>>();
        private int m_InvokeId;
        private volatile bool m_Online;

        protected BaseComm()
        {
            Configuration = new CommConfiguration();
        }

        public CommConfiguration Configuration { get; private set; }

        public BaseBo BOModule { get; internal set; }

        public BaseDTM DTMModule { get; internal set; }

        /// <summary>
        /// The reference of the current connection; null while not connected.
        /// </summary>
        public CWCommunicationReference CommunicationReference { get; private set; }

        /// <summary>
        /// Connected and accepted by the connect validator.
        /// </summary>
        public bool IsOnline
        {
            get { return m_Online; }
        }

        protected abstract void GetCommunicationHelpers(out CWBaseXMLConverter xmlconverter, out ConnectValidator connectvalidator);

        internal bool SetCommunication(IFdtCommunication channel)
        {
            m_Channel = channel;
            return !Configuration.DirectConnect || Connect();
        }

        /// <summary>
        /// Sends the connect request; false when the channel refuses it.
        /// </summary>
        public bool Connect()
        {
            if (m_Channel == null || CommunicationReference != null)
            {
                return false;
            }
            GetCommunicationHelpers(out m_Converter, out m_Validator);
            if (m_Channel.ConnectRequest(this, NextInvokeId(), BOModule.BusCategory, m_Converter.GetConnectRequest()))
            {
                return true;
            }
            ConnectFailed("The channel refused the connect request.");
            return false;
        }

        private void ConnectFailed(string reason)
        {
            BaseXMLConverter converter = m_Converter as BaseXMLConverter;
            if (converter != null)
            {
                converter.ConnectRequestFailed(reason);
            }
        }

        public void OnConnectResponse(string invokeId, string response)
        {
            string reference = m_Converter.ParseConnectResponse(response);
            if (reference == null)
            {
                ConnectFailed(response);
                return;
            }
            CommunicationReference = new CWCommunicationReference(reference);
            m_Validator.Validate(this, accepted =>
            {
                if (accepted)
                {
                    m_Online = true;
                    BOModule.OnCommunicationEstablished();
                }
                else
                {
                    Disconnect();
                    DTMModule.Dialog.FdtMessageBox(m_Validator.RefusalText, MSGBOXTYPE.MB_ERROR, MSGBOXBTNGROUP.MBG_OK, MSGBOXBTN.MBB_OK);
                }
            });
        }

        /// <summary>
        /// Ends the connection; the requests still open are answered as failed.
        /// </summary>
        public void Disconnect()
        {
            CWCommunicationReference reference = CommunicationReference;
            m_Online = false;
            CommunicationReference = null;
            if (reference == null)
            {
                return;
            }
            m_Channel.DisconnectRequest(NextInvokeId(), reference.Reference);
            FailPending();
        }

        public void OnDisconnectResponse(string invokeId, string response)
        {
        }

        private void FailPending()
        {
            List<KeyValuePair<TransactionInfo, ITransactionCallback>> open;
            lock (m_Pending)
            {
                open = new List<KeyValuePair<TransactionInfo, ITransactionCallback>>(m_Pending.Values);
                m_Pending.Clear();
            }
            foreach (KeyValuePair<TransactionInfo, ITransactionCallback> request in open)
            {
                m_Converter.SetTransactionFailed(request.Key);
                request.Value.OnTransactionResponse(request.Key);
            }
        }

        /// <summary>
        /// Sends a transaction on the current connection; the answer goes to callback. False when it
        /// cannot be sent (not connected).
        /// </summary>
        public bool TransactionRequest(TransactionInfo transaction, ITransactionCallback callback)
        {
            CWCommunicationReference reference = CommunicationReference;
            if (reference == null)
            {
                return false;
            }
            string invokeId = NextInvokeId();
            lock (m_Pending)
            {
                m_Pending[invokeId] = new KeyValuePair<TransactionInfo, ITransactionCallback>(transaction, callback);
            }
            if (m_Channel.TransactionRequest(invokeId, reference.Reference, m_Converter.GetTransactionRequest(transaction)))
            {
                return true;
            }
            lock (m_Pending)
            {
                return !m_Pending.Remove(invokeId);
            }
        }

        public void OnTransactionResponse(string invokeId, string response)
        {
            KeyValuePair<TransactionInfo, ITransactionCallback> request;
            lock (m_Pending)
            {
                if (!m_Pending.TryGetValue(invokeId, out request))
                {
                    return;
                }
                m_Pending.Remove(invokeId);
            }
            m_Converter.ParseTransactionResponse(request.Key, response);
            request.Value.OnTransactionResponse(request.Key);
        }

        private string NextInvokeId()
        {
            return Interlocked.Increment(ref m_InvokeId).ToString();
        }
    }
}
