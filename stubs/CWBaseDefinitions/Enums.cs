// Stand-in for the third-party DTM toolkit's definitions (CWBaseDefinitions): the enums the DTM uses.
namespace CWBaseDefinitions
{
    /// <summary>
    /// Data set of a value: DATASET0 holds the DTM's own (offline) values, ONLINE the values read
    /// from the device. The frame's device tag lives in the offline data set.
    /// </summary>
    public enum DATASET
    {
        DATASET0 = 0,
        ONLINE = 1
    }

    /// <summary>
    /// What an export of the data set covers.
    /// </summary>
    public enum EXPORT
    {
        All = 0
    }

    public enum DTMACCESS
    {
        dtmaccGetFakeParameterSetRights = 0
    }

    public enum COMMTYPE
    {
        commtypeStandard = 0
    }

    public enum LANGUAGE_ID
    {
        LANGID_ENGLISH = 1033,
        LANGID_GERMAN = 1031
    }

    public enum MSGBOXTYPE
    {
        MB_ERROR,
        MB_QUESTION
    }

    public enum MSGBOXBTNGROUP
    {
        MBG_OK,
        MBG_OK_CANCEL,
        MBG_YES_NO
    }

    public enum MSGBOXBTN
    {
        MBB_OK,
        MBB_CANCEL,
        MBB_YES,
        MBB_NO
    }

    /// <summary>
    /// Only named as a parameter type by the DTM's transaction callbacks.
    /// </summary>
    public enum TBLOCK_STATE
    {
    }

    /// <summary>
    /// Normal: a read goes into the online and the offline data set. ReadOnly: a read only
    /// updates the online values.
    /// </summary>
    public enum TRANSACTION_TYPE
    {
        Normal = 0,
        ReadOnly = 1
    }
}
