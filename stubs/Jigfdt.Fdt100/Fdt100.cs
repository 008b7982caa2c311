// Stand-in for the FDT 1.2 COM interfaces (Jigfdt.Fdt100): what the DTM implements and what the
// frame calls, as plain .NET interfaces. All documents are FDT XML strings.
namespace Jigfdt.Fdt100
{
    /// <summary>
    /// The DTM's main interface, called by the frame.
    /// </summary>
    public interface IDtm
    {
        bool InitNew(string deviceType);
        string GetFunctions(string operationState);
        bool InvokeFunctionRequest(string invokeId, string functionCall);
        bool SetCommunication(IFdtCommunication communication);
        bool PrepareToReleaseCommunication();
        bool ReleaseCommunication();
    }

    public interface IDtm2 : IDtm
    {
        bool Environment2(string systemTag, IFdtContainer container, string frameInfo);
        bool SetSystemGuiLabel(string systemGuiLabel);
    }

    public interface IDtmInformation
    {
        string GetInformation(string requestedInformation);
    }

    public interface IDtmInformation2 : IDtmInformation
    {
        string GetDeviceIdentificationInformation(string request, string protocolId);
    }

    public interface IDtmParameter
    {
        string GetParameters(string parameterPath);
        bool SetParameters(string parameterPath, string xmlDocument);
    }

    /// <summary>
    /// Persistence of the instance data in the frame's project.
    /// </summary>
    public interface IPersistXML
    {
        string SaveXml();
        bool LoadXml(string xmlDocument);
    }

    /// <summary>
    /// Names the user interface control of a GUI function, created by the frame.
    /// </summary>
    public interface IDtmActiveXInformation
    {
        string GetActiveXProgId(string functionCall);
    }

    /// <summary>
    /// Implemented by a DTM user interface control; the frame hands it its DTM.
    /// </summary>
    public interface IDtmActiveXControl
    {
        bool Init(object dtm, string functionCall, string systemTag);
        bool PrepareToRelease();
    }

    public interface IDtmSingleInstanceDataAccess
    {
        string GetItemList();
        string Read(string itemSelectionList);
        string Write(string itemList);
    }

    /// <summary>
    /// Data access with the device; answers go to the container's IDtmSingleDeviceDataAccessEvents.
    /// </summary>
    public interface IDtmSingleDeviceDataAccess
    {
        bool CancelRequest(string invokeId);
        void ItemListRequest(string invokeId);
        void ReadRequest(string invokeId, string itemSelectionList);
        void WriteRequest(string invokeId, string itemList);
    }

    public interface IDtmSingleDeviceDataAccessEvents
    {
        void OnItemListResponse(string invokeId, string response);
        void OnReadResponse(string invokeId, string response);
        void OnWriteResponse(string invokeId, string response);
    }

    /// <summary>
    /// The frame side that a DTM is given in Environment2.
    /// </summary>
    public interface IFdtContainer : IDtmSingleDeviceDataAccessEvents
    {
        /// <summary>
        /// Asks the frame to open the GUI of a function (a FunctionCall document).
        /// </summary>
        bool OpenActiveXControlRequest(string systemTag, string functionCall);

        bool CloseActiveXControlRequest(string systemTag, object control);

        /// <summary>
        /// Modal message box; returns the index of the button pressed in the buttons list.
        /// </summary>
        int UserDialog(string systemTag, string caption, string text, string[] buttons, int defaultButton);

        /// <summary>
        /// Asks the user for a file name; null when cancelled.
        /// </summary>
        string FileDialog(string systemTag, bool save, string filter);

        void OnErrorMessage(string systemTag, string message);

        /// <summary>
        /// Shows a document (help page, report) to the user.
        /// </summary>
        bool OpenDocument(string systemTag, string path);
    }

    /// <summary>
    /// The communication channel of the parent (here the IO-Link master).
    /// </summary>
    public interface IFdtCommunication
    {
        bool ConnectRequest(IFdtCommunicationEvents callback, string invokeId, string protocolId, string xmlDocument);
        bool DisconnectRequest(string invokeId, string communicationReference);
        bool TransactionRequest(string invokeId, string communicationReference, string xmlDocument);
    }

    public interface IFdtCommunicationEvents
    {
        void OnConnectResponse(string invokeId, string response);
        void OnDisconnectResponse(string invokeId, string response);
        void OnTransactionResponse(string invokeId, string response);
    }
}
