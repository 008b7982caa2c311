using System;
using SELBERO.BaseUI.GenericControl;

namespace SELBERO.PF.BaseUi.UI.Display
{
    /// <summary>
    /// A menu page of a container, with the help button handler of the pages.
    /// </summary>
    public class ctrlBaseDisplayControl : BaseDisplayControl
    {
        public ctrlBaseDisplayControl(string menuName)
            : base(menuName, true)
        {
        }

        public bool SupportDifferentStateIcon { get; set; }

        /// <summary>
        /// Opens the help at the page's HelpContextId, or at the button's own if it has one.
        /// </summary>
        protected void btHelp_Click(object sender, EventArgs e)
        {
            BaseButton button = sender as BaseButton;
            ShowHelp(button != null && !string.IsNullOrEmpty(button.HelpContextId) ? button.HelpContextId : HelpContextId);
        }
    }
}
