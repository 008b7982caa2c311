// Stand-in for the SDK manager component (XPComponent) that the DTM registers among its components.
namespace XPComponent.CustomSDK1Manager
{
    public class XPCustomManager
    {
    }
}
