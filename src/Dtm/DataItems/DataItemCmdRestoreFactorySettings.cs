/*
 * Restores factory settings. Online, once the user confirms, a device command is started; when it
 * is done, three tag items are reset and an upload follows. Offline, only the values held in the
 * DTM are reset to their defaults.
 */
using System;
using SELBERO.DTM.DataItems;
using SELBERO.PROTOCOL.IOLINK.Communication;
using CWBaseDefinitions;

namespace SELBERO.PF.UDCGS.Dtm.DataItems
{
    internal class DataItemCmdRestoreFactorySettings : DataItemCmd
    {
        public DataItemCmdRestoreFactorySettings(System.Enum enumitem, DtmBo bo) : 
            base(enumitem, bo, DtmConsts.CCMD_RESTOREFACTORYSETTINGS)
        {
            // Names the failure message for this command.
            ErrorMsgId = VAR.MsgRestoreFactorySettingsFail.ToString();
        }

        public override void OnUIItemChanged()
        {
            base.OnUIItemChanged();
            if (Bo.IsCommunicationSet)
            {
                string msg = Bo.GetLangStringMsg(VAR.MsgRestoreFactorySettings.ToString(), "");
                // Only OK starts the command; Cancel, which is the default button, leaves the
                // device untouched.
                if (Bo.DTMModule.Dialog.FdtMessageBox(msg, MSGBOXTYPE.MB_QUESTION, MSGBOXBTNGROUP.MBG_OK_CANCEL, MSGBOXBTN.MBB_CANCEL) == MSGBOXBTN.MBB_OK)
                {
                    StartCmd(false);
                    return;
                }
            }
            else
            {
                // Without communication no command is sent, and all values in the DTM return to
                // their defaults instead.
                Bo.ResetAllValuesToDefault(VAR.MsgRestoreDTMFactorySettings.ToString());
            }
        }

        protected override void OnCmdDone(IOLinkWriteTransactionInfo info)
        {
            base.OnCmdDone(info);
            // Each tag item gets its default value written to dataset 0 before the upload.
            SELBERO.DTM.DataItems.DataItem<String> tag = Bo.GetDataItem<string>(VAR.VarLocationTag);
            Bo.WriteGUIValue(DATASET.DATASET0, tag.Id, tag.DefaultValue);
            tag = Bo.GetDataItem<string>(VAR.VarFunctionTag);
            Bo.WriteGUIValue(DATASET.DATASET0, tag.Id, tag.DefaultValue);
            tag = Bo.GetDataItem<string>(VAR.VarApplicationTag);
            Bo.WriteGUIValue(DATASET.DATASET0, tag.Id, tag.DefaultValue);
            // Called last, after all three tag items are reset.
            Bo.PerformUpload();
        }
    }
}
