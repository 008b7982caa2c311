namespace SELBERO.BaseUI
{
    /// <summary>
    /// The data set a control or a registration reads and writes, under the several names the
    /// pages use: each name is the DATASET its callers read (0 = DATASET0, the DTM's own values;
    /// 1 = ONLINE, the values read from the device).
    /// </summary>
    public enum enumDataset
    {
        Offline = 0,
        Display = Offline,
        GenericDTM = Offline,
        OnlineData = Offline,
        Online = 1,
        dsDevice = Online,
        DatasetPreferredDevice = Online,
        Value = Online,
        ParameterSet = Online,
        SpecificDTM = Online,
        DTM = Online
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
        Immediate,
        ImmediatelyOnChange = Immediate,
        Direct = Immediate,
        ValueChanged = Immediate
    }

    /// <summary>
    /// How a button uses its label; a button with an image shows it as tool tip, others as text.
    /// </summary>
    public enum enumLabelUsage
    {
        LabelText,
        eShowText = LabelText,
        Button,
        Inherit,
        ImageLeft,
        ToolTip,
        AlternateText = ToolTip,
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
        Hidden = Hide,
        Invisible = Hide,
        svNever = Hide,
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
        dcbSTRING_RO = Text,
        HyperlinkLabel,
        eEditBox,
        ComboBox,
        Dropdown = ComboBox,
        DropDownList = ComboBox,
        e_Dropdownlist = ComboBox,
        dcbENUM = ComboBox,
        VarComboBoxControl = ComboBox,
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
        EnumText,
        e_LocalizedTexts = EnumText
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
        VariableValue = Value,
        ApiDisplayValue = Value,
        e_Value = Value,
        Label,
        e_Label = Label,
        EnumList,
        e_EnumItemList = EnumList,
        StatusVisibilty,
        e_IsVisible = StatusVisibilty,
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
