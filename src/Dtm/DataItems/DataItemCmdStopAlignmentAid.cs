/*
 * Stop button for the alignment aid, hidden at first. It and the start button are always switched
 * in opposite directions, so its own visibility is treated as a sign that the aid is running. A
 * click, or a confirmation at disconnect, starts the stop command; a failed command shows the stop
 * button again and hides the start button.
 */
using System;
using SELBERO.DTM.Cmds;
using SELBERO.DTM.DataItems;
using SELBERO.PROTOCOL.IOLINK.Communication;

namespace SELBERO.PF.UDCGS.Dtm.DataItems
{
    internal class DataItemCmdStopAlignmentAid : DataItemCmd
    {
        public DataItemCmdStopAlignmentAid(System.Enum enumitem, DtmBo bo) : base(enumitem, bo, DtmConsts.CCMD_ALINGMENTAIDSTOP)
        {
            ReadOnlyOffline = enumReadOnlyHandling.ReadOnlyOffline;
            IsVisible = false;
        }

        public override void OnUIItemChanged()
        {
            base.OnUIItemChanged();
            // The buttons are swapped before the command is sent; OnCmdFailed swaps them back.
            IsVisible = false;
            Bo.GetDataItem(VAR.ButtonStartAlignmentAid).IsVisible = true;
            StartCmd(false);
        }

        public override bool PrepareToReleaseCommunication()
        {
            bool ret = base.PrepareToReleaseCommunication();
            // Asks the user only when the base allows release and this button is visible.
            if (ret && IsVisible)
            {
                string msg = Bo.GetLangStringMsg(VAR.MsgStopAlignmentAidDisconnect.ToString(), "#MsgStopAlignment#");
                if (Bo.DTMModule.Dialog.FdtMessageBox(msg, CWBaseDefinitions.MSGBOXTYPE.MB_QUESTION, CWBaseDefinitions.MSGBOXBTNGROUP.MBG_YES_NO, CWBaseDefinitions.MSGBOXBTN.MBB_NO) == CWBaseDefinitions.MSGBOXBTN.MBB_YES)
                {
                    IsVisible = false;
                    Bo.GetDataItem(VAR.ButtonStartAlignmentAid).IsVisible = true;
                    // Passes true here, while a click passes false.
                    StartCmd(true);
                }
                else
                {
                    // Answering No keeps the communication open by returning false.
                    ret = false;
                }
            }
            return ret;
        }

        protected override void OnCmdFailed(IOLinkWriteTransactionInfo info)
        {
            base.OnCmdFailed(info);
            IsVisible = true;
            Bo.GetDataItem(VAR.ButtonStartAlignmentAid).IsVisible = false;

        }    
    }
}
