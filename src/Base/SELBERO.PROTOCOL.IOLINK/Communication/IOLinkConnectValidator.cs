/*
 * Checks at connect time that the device is of the expected type. Validate stores the result
 * callback and requests a read of index 0, subindex 0. The answer arrives in
 * OnTransactionResponse, which compares response bytes 7 to 11 with the vendor and device IDs
 * given to the constructor and reports through the callback. Refuse records the reason in
 * RefusalText before it reports false.
 */
using System;
using CWGenericBase;
using SELBERO.DTM;
using SELBERO.DTM.Communication;

namespace SELBERO.PROTOCOL.IOLINK.Communication
{
    /// <summary>
    /// Reads the device's identification (index 0, direct parameter page 1) and accepts the
    /// connection when vendor ID and device ID are those of the device type.
    /// </summary>
    public class IOLinkConnectValidator : ConnectValidator, ITransactionCallback
    {
        private BaseDTM m_Dtm;
        /// <summary>
        /// Two vendor ID bytes then three device ID bytes, in the same order as response bytes 7 to
        /// 11.
        /// </summary>
        private byte[] m_Expected;
        private Action<bool> m_Result;
        private string m_RefusalText = "";

        public IOLinkConnectValidator(BaseDTM dtm, byte vendorid1, byte vendorid2, byte deviceid1, byte deviceid2, byte deviceid3,
            byte? functionid1, byte? functionid2)
        {
            m_Dtm = dtm;
            m_Expected = new byte[] { vendorid1, vendorid2, deviceid1, deviceid2, deviceid3 };
        }

        public override string RefusalText
        {
            get { return m_RefusalText; }
        }

        public override void Validate(BaseComm comm, Action<bool> result)
        {
            m_Dtm.Tracer.TraceIn();
            // Stored before the request is sent, so the response handler and Refuse can report
            // through it.
            m_Result = result;
            // If the request is not accepted, the connection is refused at once.
            if (!comm.TransactionRequest(IOLinkReadTransactionInfo.MakeReadTransaction(comm.CommunicationReference, 0, 0, true), this))
            {
                Refuse("The device identification could not be read.");
            }
            m_Dtm.Tracer.TraceOut();
        }

        public void OnTransactionResponse(BaseTransactionInfo TInfo)
        {
            IOLinkReadTransactionInfo info = (IOLinkReadTransactionInfo)TInfo;
            byte[] data = info.DataResponse;
            // A nonempty error text means a communication failure or an ISDU error code. At least
            // 14 bytes are needed, which covers bytes 7 to 11.
            if (IOLinkXMLConverter.GetErrorText(info) != "" || data == null || data.Length < 14)
            {
                Refuse("The device identification could not be read.");
                return;
            }
            bool fits = true;
            // A single differing byte among the five clears fits and refuses the device.
            for (int i = 0; i < 5; i++)
            {
                fits &= data[7 + i] == m_Expected[i];
            }
            if (!fits)
            {
                Refuse(string.Format("The connected device (vendor ID 0x{0:X2}{1:X2}, device ID 0x{2:X2}{3:X2}{4:X2}) is not the device type of this DTM (vendor ID 0x{5:X2}{6:X2}, device ID 0x{7:X2}{8:X2}{9:X2}).",
                    data[7], data[8], data[9], data[10], data[11], m_Expected[0], m_Expected[1], m_Expected[2], m_Expected[3], m_Expected[4]));
                return;
            }
            m_Result(true);
        }

        private void Refuse(string text)
        {
            // Set before the callback runs, so a handler reading RefusalText after false sees this
            // reason.
            m_RefusalText = text;
            m_Result(false);
        }
    }

    /// <summary>
    /// The communication object of an IO-Link DTM.
    /// </summary>
    public abstract class IoLinkDeviceComm : BaseComm
    {
    }
}
