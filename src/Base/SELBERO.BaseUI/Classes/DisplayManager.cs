using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CWBaseDefinitions;
using SELBERO.BaseUI.Container;
using SELBERO.BaseUI.GenericControl;
using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.DataItems;

namespace SELBERO.BaseUI.Classes
{
    /// <summary>
    /// A page or bound control: connected to the display manager of its container.
    /// </summary>
    internal interface IBoundControl
    {
        void Connect(DisplayManager manager);
    }

    /// <summary>
    /// Connects the pages and bound controls of a container to the business object: the pages'
    /// registrations, the controls' bindings, user writes, help and closing. It lets go of the
    /// items when the container is released.
    /// </summary>
    public class DisplayManager
    {
        private FDTBaseContainerControl m_Container;
        private List<Action> m_Detach = new List<Action>();
        private ToolTip m_ToolTip;

        internal DisplayManager(FDTBaseContainerControl container, BaseBo bo)
        {
            m_Container = container;
            Bo = bo;
            Displays = new List<BaseDisplayControl>();
        }

        internal BaseBo Bo { get; private set; }

        internal List<BaseDisplayControl> Displays { get; private set; }

        public string WriteMenuName
        {
            get { return m_Container.WriteMenuName; }
        }

        public void CloseUI()
        {
            m_Container.CloseUI();
        }

        /// <summary>
        /// Reports the attributes of an item, or of a name that is only a text, to callback: all of
        /// them at once, then the value ones on each change in the data set and the visibility ones
        /// on each change of the item's state.
        /// </summary>
        public void AddUIDataItem(enumDataset dataset, string variableName, General.Action<UIDataItem, enumVarAttribute> callback, params enumVarAttribute[] attributes)
        {
            DATASET ds = (DATASET)dataset;
            DataItem item = Bo.GetDataItem(variableName);
            Action<enumVarAttribute, bool> send = (kind, all) =>
            {
                UIDataItem data = new UIDataItem
                {
                    VariableName = variableName,
                    Value = (item == null ? null : item.GetValue(ds)) ?? "",
                    Label = GetLabel(variableName, variableName),
                    EnumItemList = GetChoices(variableName),
                    IsVisible = item == null || item.IsVisible
                };
                foreach (enumVarAttribute a in attributes)
                {
                    if (all || a == kind)
                    {
                        callback(data, a);
                    }
                }
            };
            send(enumVarAttribute.Value, true);
            if (item != null)
            {
                Hook(item, (i, d) =>
                {
                    if (d == ds)
                    {
                        send(enumVarAttribute.Value, false);
                    }
                }, i => send(enumVarAttribute.IsVisible, false));
            }
        }

        /// <summary>
        /// Runs refresh with the item of name (null when there is none) now and, on the thread of
        /// the control or else of its first parent that has a handle, after each change of its
        /// value in the data set, of its state and of the communication.
        /// </summary>
        internal void Bind(Control control, string name, enumDataset dataset, Action<DataItem> refresh)
        {
            DataItem item = Bo.GetDataItem(name ?? "");
            MethodInvoker update = null;
            update = () =>
            {
                if (control.IsDisposed)
                {
                    return;
                }
                Control owner = control;
                while (!owner.IsHandleCreated && owner.Parent != null)
                {
                    owner = owner.Parent;
                }
                if (owner.InvokeRequired)
                {
                    owner.BeginInvoke(update);
                }
                else
                {
                    refresh(item);
                }
            };
            update();
            OnCommunication(online => update());
            if (item != null)
            {
                Hook(item, (i, d) =>
                {
                    if (d == (DATASET)dataset)
                    {
                        update();
                    }
                }, i => update());
            }
        }

        internal void OnCommunication(Action<bool> handler)
        {
            Bo.CommunicationStateChanged += handler;
            m_Detach.Add(() => Bo.CommunicationStateChanged -= handler);
        }

        private void Hook(DataItem item, Action<DataItem, DATASET> value, Action<DataItem> state)
        {
            item.ValueChanged += value;
            item.StateChanged += state;
            m_Detach.Add(() => { item.ValueChanged -= value; item.StateChanged -= state; });
        }

        internal void Detach()
        {
            foreach (Action detach in m_Detach)
            {
                detach();
            }
            m_Detach.Clear();
            if (m_ToolTip != null)
            {
                m_ToolTip.Dispose();
            }
        }

        /// <summary>
        /// Connects the pages and bound controls below parent.
        /// </summary>
        internal void ConnectAll(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                IBoundControl bound = control as IBoundControl;
                if (bound != null)
                {
                    bound.Connect(this);
                }
                else
                {
                    ConnectAll(control);
                }
            }
        }

        internal string GetLabel(string name, string fallback)
        {
            return string.IsNullOrEmpty(name) ? fallback : Bo.GetLangString(name, fallback);
        }

        /// <summary>
        /// Shows label as the control's tool tip when it has an image, otherwise as its text.
        /// </summary>
        internal void ShowLabel(Control control, System.Drawing.Image image, string label)
        {
            if (image == null)
            {
                control.Text = label;
            }
            else
            {
                (m_ToolTip = m_ToolTip ?? new ToolTip()).SetToolTip(control, label);
            }
        }

        internal List<EnumItem> GetChoices(string name)
        {
            List<EnumItem> list = new List<EnumItem>();
            foreach (KeyValuePair<int, string> choice in Bo.GetLangChoices(name))
            {
                list.Add(new EnumItem(choice.Key, choice.Value));
            }
            return list;
        }

        /// <summary>
        /// The item's value in the data set as text: the text of its choice, if it has one.
        /// </summary>
        internal string Format(DataItem item, enumDataset dataset)
        {
            object value = item.GetValue((DATASET)dataset);
            foreach (EnumItem choice in GetChoices(item.Name))
            {
                if (value is int && choice.Id == (int)value)
                {
                    return choice.Text;
                }
            }
            return item.FormatValue(value);
        }

        internal bool IsEditable(DataItem item)
        {
            return item.IsEnabledOffline && !item.IsReadOnly(Bo.IsCommunicationSet);
        }

        /// <summary>
        /// A button edits no value, so of the read-only handling only "read-only offline" keeps it
        /// from being used.
        /// </summary>
        internal bool IsUsable(DataItem item)
        {
            return item.IsEnabledOffline && (Bo.IsCommunicationSet || item.ReadOnlyOffline != enumReadOnlyHandling.ReadOnlyOffline);
        }

        /// <summary>
        /// A user write; false when there is no such item or the value does not fit it.
        /// </summary>
        internal bool Write(enumDataset dataset, string name, object value)
        {
            DataItem item = Bo.GetDataItem(name ?? "");
            return item != null && Bo.WriteGUIValue((DATASET)dataset, item.Id, value);
        }

        /// <summary>
        /// Fires an item as a button does: a user write of its own value, so its OnUIItemChanged runs.
        /// </summary>
        internal void Fire(string name)
        {
            DataItem item = Bo.GetDataItem(name ?? "");
            if (item != null)
            {
                Bo.WriteGUIValue(DATASET.DATASET0, item.Id, item.GetValue(DATASET.DATASET0));
            }
        }

        /// <summary>
        /// Opens the container's help file at contextId, or at its start without one.
        /// </summary>
        internal void ShowHelp(string contextId)
        {
            DataItem file = Bo.GetDataItem(m_Container.VariableHelpfile ?? "");
            Bo.OpenHelp(file == null ? null : (string)file.GetValue(DATASET.DATASET0), contextId);
        }
    }
}
