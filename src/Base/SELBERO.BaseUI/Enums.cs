namespace SELBERO.BaseUI
{
    /// <summary>
    /// The data set a control or a registration reads and writes: Offline is DATASET0, the DTM's
    /// own values; Online is ONLINE, the values read from the device.
    /// </summary>
    public enum enumDataset
    {
        Offline = 0,
        Online = 1
    }

    /// <summary>
    /// When a control writes its value; the controls write at the end of each edit in every mode.
    /// </summary>
    public enum enumWriteValueMode
    {
        Normal,
        Classic,
        eEndInput,
        SDK,
        e_WriteAfterCycleAndUpdate,
        wvmNone,
        Immediate
    }

    /// <summary>
    /// How a button uses its label; a button with an image shows it as tool tip, others as text.
    /// </summary>
    public enum enumLabelUsage
    {
        LabelText,
        Button,
        Inherit,
        ImageLeft,
        ToolTip,
        OnlyLabel,
        luOnlyNecessaryItems,
        e_Dynamic
    }
}

namespace SELBERO.BaseUI.GenericControl
{
    /// <summary>
    /// When the status mark of a variable control shows.
    /// </summary>
    public enum enumStatusVisibilty
    {
        Always,
        Hide,
        rwVisible,
        LeftBar,
        PIN,
        e_OnlyWhenWriteMode
    }

    /// <summary>
    /// The editor of a variable control: read-only text, a link, an edit box, or (all others) a
    /// list of the item's choices.
    /// </summary>
    public enum enumVariableControlType
    {
        Text,
        HyperlinkLabel,
        eEditBox,
        ComboBox,
        LAE,
        eMultiLineRadioBtn2Lines
    }

    /// <summary>
    /// How the choices of an item are listed.
    /// </summary>
    public enum enumSDKShowEnumItems
    {
        All,
        ByText,
        Description,
        EnumItemDisplayValueTechUnit,
        Labelliste,
        ValueOrderedAndEnumItem,
        eShowNumAndString,
        e_NothingWhenVariableIsReadOnly
    }

    /// <summary>
    /// What a label shows: the first three its item's label text (and a variable control's caption
    /// place), the others its item's value.
    /// </summary>
    public enum EnumBaseLabelType
    {
        Label,
        LabelOnly,
        LabelUp,
        Value,
        Transparent,
        Full,
        EnumText
    }
}

namespace SELBERO.BaseUI.Classes
{
    /// <summary>
    /// The attribute of an item a registration follows: its value, label, choices, visibility, or
    /// (WriteMode) its label once at registration.
    /// </summary>
    public enum enumVarAttribute
    {
        Value,
        Label,
        EnumList,
        IsVisible,
        WriteMode
    }
}

namespace SELBERO.BaseUI.General
{
    /// <summary>
    /// The callback of a registration.
    /// </summary>
    public delegate void Action<T1, T2>(T1 arg1, T2 arg2);
}
