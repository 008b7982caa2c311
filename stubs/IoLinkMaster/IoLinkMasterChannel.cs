// Stand-in for the frame's side: the communication channel of the parent IO-Link master, with a
// simulated sensor on its port. It answers the FDT IO-Link communication documents, one request
// after the other on its own thread.
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Xml;
using Jigfdt.Fdt100;

namespace IoLinkMaster
{
    public class IoLinkMasterChannel : IFdtCommunication
    {
        private const string CNAMESPACE = "x-schema:FDTIOLinkCommunicationSchema.xml";

        private BlockingCollection<Action> m_Requests = new BlockingCollection<Action>();
        private IFdtCommunicationEvents m_Callback;
        private string m_Reference;
        private int m_Connections;

        public IoLinkMasterChannel(SimulatedSensor sensor)
        {
            Sensor = sensor;
            AcceptConnect = true;
            Thread worker = new Thread(() => { foreach (Action request in m_Requests.GetConsumingEnumerable()) request(); });
            worker.IsBackground = true;
            worker.Start();
        }

        public SimulatedSensor Sensor { get; private set; }

        /// <summary>
        /// False: connect requests are answered with a refusal (no device on the port).
        /// </summary>
        public bool AcceptConnect { get; set; }

        /// <summary>
        /// ISDU reads answered so far.
        /// </summary>
        public int Reads { get; private set; }

        public bool ConnectRequest(IFdtCommunicationEvents callback, string invokeId, string protocolId, string xmlDocument)
        {
            m_Requests.Add(() =>
            {
                m_Callback = callback;
                m_Reference = AcceptConnect ? "Port1-" + (++m_Connections) : null;
                callback.OnConnectResponse(invokeId, Answer(m_Reference == null
                    ? "<ConnectResponse refused=\"no device\"/>" : "<ConnectResponse communicationReference=\"" + m_Reference + "\"/>"));
            });
            return true;
        }

        public bool DisconnectRequest(string invokeId, string communicationReference)
        {
            m_Requests.Add(() =>
            {
                m_Reference = null;
                m_Callback.OnDisconnectResponse(invokeId, Answer("<DisconnectResponse/>"));
            });
            return true;
        }

        public bool TransactionRequest(string invokeId, string communicationReference, string xmlDocument)
        {
            m_Requests.Add(() => m_Callback.OnTransactionResponse(invokeId,
                communicationReference == m_Reference ? Answer(Transaction(xmlDocument)) : Answer("<CommunicationError/>")));
            return true;
        }

        private string Transaction(string xmlDocument)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlDocument);
            XmlElement request = (XmlElement)doc.DocumentElement.FirstChild;
            byte error = 0, additional = 0;
            byte[] data = null;
            switch (request.LocalName)
            {
                case "IsduReadRequest":
                    Reads++;
                    data = Sensor.Read(ushort.Parse(request.GetAttribute("index")), out error, out additional);
                    break;
                case "IsduWriteRequest":
                    Sensor.Write(ushort.Parse(request.GetAttribute("index")), FromHex(request.GetAttribute("data")), out error, out additional);
                    break;
                case "ProcessDataReadRequest":
                    data = request.GetAttribute("direction") == "Input" ? Sensor.InputProcessData : Sensor.OutputProcessData;
                    break;
                case "ProcessDataWriteRequest":
                    Sensor.OutputProcessData = FromHex(request.GetAttribute("data"));
                    break;
            }
            string answer = "<" + request.LocalName.Replace("Request", "Response");
            if (error != 0)
                answer += " errorCode=\"" + error + "\" additionalCode=\"" + additional + "\"";
            else if (data != null)
                answer += " data=\"" + BitConverter.ToString(data).Replace("-", "") + "\"";
            return answer + "/>";
        }

        private static string Answer(string body)
        {
            return "<FDT xmlns=\"" + CNAMESPACE + "\">" + body + "</FDT>";
        }

        private static byte[] FromHex(string hex)
        {
            byte[] data = new byte[hex.Length / 2];
            for (int i = 0; i < data.Length; i++)
                data[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
            return data;
        }
    }
}
