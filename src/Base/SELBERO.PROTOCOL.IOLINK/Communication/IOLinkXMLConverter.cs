/*
 * Converts IO-Link transaction objects into request documents and response documents back into
 * them. Every request is wrapped in an FDT root element carrying the IO-Link communication
 * namespace. GetTransactionRequest picks the request element from the concrete transaction type.
 * ParseTransactionResponse reads the first child element of the answer and sets the error codes
 * and data, or marks the transaction failed through SetTransactionFailed. GetErrorText reads those
 * fields back into a readable text. Data bytes travel as hex pairs with no separators.
 */
using System;
using System.Xml;
using CWGenericBase;
using SELBERO.DTM.Communication;

namespace SELBERO.PROTOCOL.IOLINK.Communication
{
    /// <summary>
    /// The IO-Link communication documents. Requests: ConnectRequest, IsduReadRequest,
    /// IsduWriteRequest, ProcessDataReadRequest, ProcessDataWriteRequest; each answer is the
    /// element of the same name ending in Response, with the data as hex and, for a refused ISDU
    /// request, errorCode and additionalCode. A CommunicationError element reports a failed
    /// transport.
    /// </summary>
    public class IOLinkXMLConverter : BaseXMLConverter
    {
        public const string CNAMESPACE = "x-schema:FDTIOLinkCommunicationSchema.xml";

        /// <summary>
        /// Sent in the connect request, XML-escaped.
        /// </summary>
        private string m_SystemTag;

        public IOLinkXMLConverter(string systemTag)
        {
            m_SystemTag = systemTag;
        }

        public override string GetConnectRequest()
        {
            // SecurityElement.Escape replaces XML special characters such as quotes; a null tag is
            // sent as empty.
            return Document("<ConnectRequest systemTag=\"" + System.Security.SecurityElement.Escape(m_SystemTag ?? "") + "\"/>");
        }

        public override string ParseConnectResponse(string response)
        {
            XmlElement answer = Answer(response);
            // Gives null unless the answer is a ConnectResponse carrying communicationReference;
            // an empty attribute value comes back as "".
            return answer.LocalName == "ConnectResponse" && answer.HasAttribute("communicationReference")
                ? answer.GetAttribute("communicationReference") : null;
        }

        public override string GetTransactionRequest(TransactionInfo info)
        {
            // The type checks run in this order; anything that is not one of the first three types
            // is cast to an output process data write, and any other type throws
            // InvalidCastException.
            IOLinkWriteTransactionInfo write = info as IOLinkWriteTransactionInfo;
            if (write != null)
            {
                // Index and subindex are written as decimal numbers, the data as hex: {0x01, 0xFF}
                // becomes "01FF", and null data becomes "".
                return Document("<IsduWriteRequest index=\"" + write.WriteIndex + "\" subindex=\"" + write.SubIndex + "\" data=\"" + ToHex(write.DataRequest) + "\"/>");
            }
            IOLinkReadTransactionInfo read = info as IOLinkReadTransactionInfo;
            if (read != null)
            {
                return Document("<IsduReadRequest index=\"" + read.ReadIndex + "\" subindex=\"" + read.SubIndex + "\" isdu=\"" + (read.Isdu ? "true" : "false") + "\"/>");
            }
            IOLinkReadProcessDataInfo pdread = info as IOLinkReadProcessDataInfo;
            if (pdread != null)
            {
                // The direction is written by its enum name, Input or Output.
                return Document("<ProcessDataReadRequest direction=\"" + pdread.Direction + "\"/>");
            }
            IOLinkWriteOutputProcessDataInfo pdwrite = (IOLinkWriteOutputProcessDataInfo)info;
            return Document("<ProcessDataWriteRequest valid=\"" + (pdwrite.Valid ? "true" : "false") + "\" data=\"" + ToHex(pdwrite.DataRequest) + "\"/>");
        }

        public override void ParseTransactionResponse(TransactionInfo info, string response)
        {
            XmlElement answer = Answer(response);
            // A transport failure only sets the transaction's communication error; error codes and
            // data stay untouched.
            if (answer.LocalName == "CommunicationError")
            {
                SetTransactionFailed(info);
                return;
            }
            IOLinkTransactionInfo iolink = (IOLinkTransactionInfo)info;
            // A missing attribute gives 0, which reads as success. Values are cast to byte, so 300
            // would become 44.
            iolink.IoLinkErrorCode = (byte)Number(answer, "errorCode");
            iolink.IoLinkAdditionalCode = (byte)Number(answer, "additionalCode");
            // A missing data attribute reads as "" and so gives an empty array. Write transactions
            // ignore the data.
            byte[] data = FromHex(answer.GetAttribute("data"));
            if (info is IOLinkReadTransactionInfo)
            {
                ((IOLinkReadTransactionInfo)info).DataResponse = data;
            }
            else if (info is IOLinkReadProcessDataInfo)
            {
                ((IOLinkReadProcessDataInfo)info).DataResponse = data;
            }
        }

        public override void SetTransactionFailed(TransactionInfo info)
        {
            // Each transaction type has its own error field, with its own enum.
            if (info is IOLinkWriteTransactionInfo)
            {
                ((IOLinkWriteTransactionInfo)info).CommError = enumCommError.CE_FAILED;
            }
            else if (info is IOLinkReadTransactionInfo)
            {
                ((IOLinkReadTransactionInfo)info).CommError = enumCommError.CE_FAILED;
            }
            else if (info is IOLinkReadProcessDataInfo)
            {
                ((IOLinkReadProcessDataInfo)info).CommError = CWCommunicationReference.COMM_ERRORS.Failed;
            }
            else
            {
                ((IOLinkWriteOutputProcessDataInfo)info).CommError = CWCommunicationReference.COMM_ERRORS.Failed;
            }
        }

        /// <summary>
        /// A readable text of a failed transaction, naming its index and the error; "" when it
        /// succeeded.
        /// </summary>
        public static string GetErrorText(BaseTransactionInfo info)
        {
            // A transaction that is not an IO-Link one gives "".
            IOLinkTransactionInfo iolink = info as IOLinkTransactionInfo;
            if (iolink == null)
            {
                return "";
            }
            string name;
            string commerror;
            if (info is IOLinkWriteTransactionInfo)
            {
                IOLinkWriteTransactionInfo write = (IOLinkWriteTransactionInfo)info;
                name = "Index " + write.WriteIndex;
                commerror = write.CommError == enumCommError.CE_NOERROR ? null : write.CommError.ToString();
            }
            else if (info is IOLinkReadTransactionInfo)
            {
                IOLinkReadTransactionInfo read = (IOLinkReadTransactionInfo)info;
                name = "Index " + read.ReadIndex;
                commerror = read.CommError == enumCommError.CE_NOERROR ? null : read.CommError.ToString();
            }
            else
            {
                CWCommunicationReference.COMM_ERRORS error = info is IOLinkReadProcessDataInfo
                    ? ((IOLinkReadProcessDataInfo)info).CommError : ((IOLinkWriteOutputProcessDataInfo)info).CommError;
                name = "Process data";
                commerror = error == CWCommunicationReference.COMM_ERRORS.OK ? null : error.ToString();
            }
            // A communication error takes precedence over the device's ISDU error code.
            if (commerror != null)
            {
                return name + ": " + commerror;
            }
            if (iolink.IoLinkErrorCode != 0)
            {
                // ErrorCode 0x80 with AdditionalCode 0x11 on index 24 gives "Index 24: ErrorCode
                // 0x80 AdditionalCode 0x11". Only ErrorCode is tested, so a nonzero AdditionalCode
                // alone gives "".
                return name + ": ErrorCode 0x" + iolink.IoLinkErrorCode.ToString("X2") + " AdditionalCode 0x" + iolink.IoLinkAdditionalCode.ToString("X2");
            }
            return "";
        }

        private static string Document(string body)
        {
            // The default namespace on the root also applies to the request element inside it.
            return "<FDT xmlns=\"" + CNAMESPACE + "\">" + body + "</FDT>";
        }

        private static XmlElement Answer(string response)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(response);
            // The answer is the first element child of the root, so whitespace and comment nodes
            // are skipped; a root with no child element is itself the answer.
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                if (node is XmlElement)
                {
                    return (XmlElement)node;
                }
            }
            return doc.DocumentElement;
        }

        private static int Number(XmlElement element, string attribute)
        {
            // int.Parse throws FormatException on text that is not a number.
            return element.HasAttribute(attribute) ? int.Parse(element.GetAttribute(attribute)) : 0;
        }

        private static string ToHex(byte[] data)
        {
            // BitConverter gives "01-FF"; removing the hyphens gives "01FF".
            return data == null ? "" : BitConverter.ToString(data).Replace("-", "");
        }

        private static byte[] FromHex(string hex)
        {
            // Length / 2 rounds down, so an odd last character is ignored: "0A1" gives {0x0A}.
            // Convert.ToByte throws FormatException on characters that are not hex digits.
            byte[] data = new byte[hex.Length / 2];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
            }
            return data;
        }
    }
}
