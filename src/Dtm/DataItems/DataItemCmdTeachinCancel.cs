/*
 * Cancel button for a running teach-in, hidden at first and switched together with the teach-in
 * start and stop buttons. Its visibility decides whether a disconnect must first ask the user. A
 * click, or a confirmed disconnect, starts the cancel command, and a failed command restores the
 * buttons.
 */
using System;
using SELBERO.DTM.Cmds;
using SELBERO.DTM.DataItems;
using SELBERO.PROTOCOL.IOLINK.Communication;

namespace SELBERO.PF.UDCGS.Dtm.DataItems
{
    internal class DataItemCmdTeachinCancel : DataItemCmd
    {
        public DataItemCmdTeachinCancel(System.Enum enumitem, DtmBo bo) : base(enumitem, bo, DtmConsts.CCMD_TEACHINCANCEL)
        {
            ReadOnlyOffline = enumReadOnlyHandling.ReadOnlyOffline;
            IsVisible = false;
        }

        public override bool PrepareToReleaseCommunication()
        {
            bool ret = base.PrepareToReleaseCommunication();
            // Asks the user only when the base allows release and this button is visible.
            if (ret && IsVisible)
            {
                string msg = Bo.GetLangStringMsg(VAR.MsgTeachInActiveDisconnect.ToString(), "#MsgTeachInActiveDisconnect#");
                if (Bo.DTMModule.Dialog.FdtMessageBox(msg, CWBaseDefinitions.MSGBOXTYPE.MB_QUESTION, CWBaseDefinitions.MSGBOXBTNGROUP.MBG_YES_NO, CWBaseDefinitions.MSGBOXBTN.MBB_NO) == CWBaseDefinitions.MSGBOXBTN.MBB_YES)
                {
                    // Hides cancel and stop and shows start, the same switch a click makes.
                    IsVisible = false;
                    Bo.GetDataItem(VAR.ButtonTeachinStart).IsVisible = true;
                    Bo.GetDataItem(VAR.ButtonTeachinStop).IsVisible = false;
                    // Passes true here, while a click passes false.
                    StartCmd(true);
                }
                else
                {
                    // Answering No returns false, so communication is not released.
                    ret = false;
                }
            }
            return ret;
        }

        public override void OnUIItemChanged()
        {
            base.OnUIItemChanged();
            // The buttons are switched before the command is sent, so the UI reacts at once.
            IsVisible = false;
            Bo.GetDataItem(VAR.ButtonTeachinStart).IsVisible = true;
            Bo.GetDataItem(VAR.ButtonTeachinStop).IsVisible = false;
            StartCmd(false);
        }

        protected override void OnCmdFailed(IOLinkWriteTransactionInfo info)
        {
            base.OnCmdFailed(info);
            IsVisible = true;
            Bo.GetDataItem(VAR.ButtonTeachinStart).IsVisible = false;
            // On failure cancel and stop are shown again and start is hidden.
            Bo.GetDataItem(VAR.ButtonTeachinStop).IsVisible = true;
        }
    }
}
