/*
 * A variable control whose write and validation variable names are fixed by its constructor. It
 * always shows its status and hides the to-be-written state.
 */
using System.ComponentModel;
using System.Windows.Forms ;
using SELBERO.PF.UDCGS.Dtm;
using SELBERO.BaseUI;
using SELBERO.BaseUI.GenericControl;

namespace SELBERO.PF.UDCGS.UI.Controls
{
    class ctrlDTMVariableControl : ctrlVariableControl
    {
        public ctrlDTMVariableControl()
        {
            base.WriteVariableName = VAR.VarWriteValue.ToString();
            base.ValidationVariableName = VAR.VarValidateVariable.ToString();
            ShowToBeWrittenState = false;
            StatusVisible = enumStatusVisibilty.Always;
        }

        /// <summary>
        /// This hides the name from the property grid and from designer serialization, and it has
        /// no setter here. The name can still be set through a reference typed as the base class.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public string ValidationVariableName
        {
            get
            {
                return base.ValidationVariableName;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public string WriteVariableName
        {
            get
            {
                return base.WriteVariableName;
            }
        }
    }
}
