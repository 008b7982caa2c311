using CWGenericBase;
using SELBERO.DTM.BusinessObject;
using SELBERO.PROTOCOL.IOLINK.Communication;

namespace SELBERO.PROTOCOL.IOLINK.BusinessObject
{
    /// <summary>
    /// The business object of an IO-Link DTM; failed transactions read as IO-Link error texts.
    /// </summary>
    public abstract class IoLinkBaseBo : BaseBo
    {
        protected IoLinkBaseBo(string datapath, bool readonconnect, bool compareonconnect)
            : base(datapath, readonconnect, compareonconnect)
        {
        }

        protected override string GetErrorText(BaseTransactionInfo info)
        {
            return IOLinkXMLConverter.GetErrorText(info);
        }
    }

    /// <summary>
    /// Only named as a value type by the DTM's business object.
    /// </summary>
    public class IoLinkEventData
    {
    }
}
