using System;
using System.Globalization;
using CWBaseDefinitions;
using SELBERO.DTM.BusinessObject;

namespace SELBERO.DTM.DataItems
{
    /// <summary>
    /// How an item's value may be edited. Set as ReadOnlyOnline it applies while connected, set as
    /// ReadOnlyOffline it says when the value is read-only: ReadOnlyOffline only offline, ReadOnly
    /// always. ReadWriteButNoSend stays editable in both states. A button edits no value: only
    /// "read-only offline" keeps it from being used.
    /// </summary>
    public enum enumReadOnlyHandling
    {
        ReadWrite = 0,
        ReadOnly = 1,
        ReadOnlyOffline = 2,
        ReadWriteButNoSend = 3
    }

    /// <summary>
    /// Marks an item that stands for a property the frame keeps too.
    /// </summary>
    public enum enumExtensionVariable
    {
        None,
        deviceTag
    }

    /// <summary>
    /// A variable of the DTM, registered under a VAR member (its Id and Name). It holds an offline
    /// value (the DTM's data set) and an online value (read from the device), and the state the
    /// pages show: visibility, enabling and read-only handling.
    /// </summary>
    public abstract class DataItem
    {
        private bool m_IsVisible = true;
        private bool m_IsEnabledOffline = true;

        protected DataItem(Enum id, bool persistent)
        {
            Id = Convert.ToInt32(id);
            Name = id.ToString();
            IsPersistent = persistent;
            SupportResetToDefault = true;
            Unit = "";
            DefaultScaleFactor = 1.0f;
        }

        public int Id { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// Stored with the instance data and part of the parameter document.
        /// </summary>
        public bool IsPersistent { get; private set; }

        /// <summary>
        /// The business object the item is registered with.
        /// </summary>
        public BaseBo Owner { get; internal set; }

        public bool IsVisible
        {
            get { return m_IsVisible; }
            set
            {
                if (m_IsVisible != value)
                {
                    m_IsVisible = value;
                    RaiseStateChanged();
                }
            }
        }

        /// <summary>
        /// Whether the bound control is enabled.
        /// </summary>
        public bool IsEnabledOffline
        {
            get { return m_IsEnabledOffline; }
            set
            {
                if (m_IsEnabledOffline != value)
                {
                    m_IsEnabledOffline = value;
                    RaiseStateChanged();
                }
            }
        }

        public enumReadOnlyHandling ReadOnlyOnline { get; set; }

        public enumReadOnlyHandling ReadOnlyOffline { get; set; }

        /// <summary>
        /// A device parameter: compared with the device, uploaded and downloaded.
        /// </summary>
        public bool IsDeviceVariable { get; set; }

        public bool ResetOnlineValueOnDisconnect { get; set; }

        public bool ResetOfflineValueOnDisconnect { get; set; }

        public bool SupportResetToDefault { get; set; }

        public enumExtensionVariable ExtensionVariable { get; set; }

        public string Unit { get; set; }

        /// <summary>
        /// Resolution of the value; the number of decimals shown follows from it (0.1 gives one).
        /// </summary>
        public float DefaultScaleFactor { get; set; }

        /// <summary>
        /// The offline value of a device variable was changed and differs from the device.
        /// </summary>
        public bool ToBeWritten { get; internal set; }

        /// <summary>
        /// Raised after a value of the item changed, with the data set it changed in.
        /// </summary>
        public event Action<DataItem, DATASET> ValueChanged;

        /// <summary>
        /// Raised after IsVisible or IsEnabledOffline changed.
        /// </summary>
        public event Action<DataItem> StateChanged;

        public bool IsReadOnly(bool online)
        {
            if (ReadOnlyOffline == enumReadOnlyHandling.ReadOnly)
            {
                return true;
            }
            if (online)
            {
                return ReadOnlyOnline == enumReadOnlyHandling.ReadOnly;
            }
            return ReadOnlyOffline == enumReadOnlyHandling.ReadOnlyOffline;
        }

        public abstract object GetValue(DATASET dataset);

        /// <summary>
        /// Converts value to the item's type and stores it in the data set; a value that does not
        /// convert throws FormatException.
        /// </summary>
        public abstract void SetValue(DATASET dataset, object value);

        public abstract object DefaultObject { get; }

        /// <summary>
        /// The value as text, with the decimals that DefaultScaleFactor gives.
        /// </summary>
        public string FormatValue(object value)
        {
            if (value is float || value is double)
            {
                int decimals = DefaultScaleFactor < 1.0f ? (int)Math.Ceiling(-Math.Log10(DefaultScaleFactor) - 0.0001) : 0;
                return Convert.ToDouble(value).ToString("F" + decimals, CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        internal abstract void Reset(DATASET dataset);

        /// <summary>
        /// Stores an offline value without raising OnItemChanged (persistent data).
        /// </summary>
        internal abstract void Restore(object value);

        internal abstract bool IsDifferentFromDevice { get; }

        protected void RaiseValueChanged(DATASET dataset)
        {
            Action<DataItem, DATASET> handler = ValueChanged;
            if (handler != null)
            {
                handler(this, dataset);
            }
        }

        protected void RaiseStateChanged()
        {
            Action<DataItem> handler = StateChanged;
            if (handler != null)
            {
                handler(this);
            }
        }

        /// <summary>
        /// The user wrote the item from a page; the written value is already in Value.
        /// </summary>
        public virtual void OnUIItemChanged()
        {
        }

        /// <summary>
        /// The offline value changed; frompersistentdata is true when it was loaded with the
        /// instance data or the data set was set up.
        /// </summary>
        public virtual void OnItemChanged(bool frompersistentdata)
        {
        }

        /// <summary>
        /// The online value changed.
        /// </summary>
        public virtual void OnOnlineItemChanged()
        {
        }

        /// <summary>
        /// Asked before the communication is released, while it still works; false keeps it.
        /// </summary>
        public virtual bool PrepareToReleaseCommunication()
        {
            return true;
        }

        public virtual void OnCommunicationReleased()
        {
        }
    }

    public class DataItem<T> : DataItem
    {
        private T m_Value;
        private T m_ValueOnline;
        private bool m_OnlineRead;

        public DataItem(Enum id)
            : this(id, default(T), false)
        {
        }

        public DataItem(Enum id, T defaultValue)
            : this(id, defaultValue, false)
        {
        }

        public DataItem(Enum id, T defaultValue, bool persistent)
            : base(id, persistent)
        {
            DefaultValue = defaultValue;
            m_Value = defaultValue;
            m_ValueOnline = defaultValue;
        }

        public T DefaultValue { get; private set; }

        /// <summary>
        /// The offline value. Setting a new value raises OnItemChanged(false) before returning.
        /// </summary>
        public T Value
        {
            get { return m_Value; }
            set { SetOffline(value, false); }
        }

        /// <summary>
        /// The value last read from the device.
        /// </summary>
        public T ValueOnline
        {
            get { return m_ValueOnline; }
        }

        public override object DefaultObject
        {
            get { return DefaultValue; }
        }

        public override object GetValue(DATASET dataset)
        {
            return dataset == DATASET.ONLINE ? m_ValueOnline : m_Value;
        }

        public override void SetValue(DATASET dataset, object value)
        {
            T converted = ConvertValue(value);
            if (dataset == DATASET.ONLINE)
            {
                SetOnline(converted, true);
            }
            else
            {
                SetOffline(converted, false);
            }
        }

        internal override void Reset(DATASET dataset)
        {
            if (dataset == DATASET.ONLINE)
            {
                SetOnline(DefaultValue, false);
            }
            else
            {
                SetOffline(DefaultValue, false);
            }
        }

        internal override void Restore(object value)
        {
            m_Value = ConvertValue(value);
            RaiseValueChanged(DATASET.DATASET0);
        }

        internal override bool IsDifferentFromDevice
        {
            get { return !Equals(m_Value, m_ValueOnline); }
        }

        private void SetOffline(T value, bool frompersistentdata)
        {
            if (Equals(m_Value, value))
            {
                return;
            }
            m_Value = value;
            OnItemChanged(frompersistentdata);
            RaiseValueChanged(DATASET.DATASET0);
        }

        /// <summary>
        /// read: a value read from the device. Until the first one, and again after a reset, the
        /// online value counts as not yet read, so the first read is always a change.
        /// </summary>
        private void SetOnline(T value, bool read)
        {
            bool first = read && !m_OnlineRead;
            m_OnlineRead = read;
            if (!first && Equals(m_ValueOnline, value))
            {
                return;
            }
            m_ValueOnline = value;
            OnOnlineItemChanged();
            RaiseValueChanged(DATASET.ONLINE);
        }

        private static T ConvertValue(object value)
        {
            if (value is T)
            {
                return (T)value;
            }
            if (typeof(T) == typeof(string))
            {
                return (T)(object)Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            string text = value as string;
            if (text != null)
            {
                value = text.Trim().Replace(',', '.');
            }
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A one-byte write payload.
        /// </summary>
        protected byte[] GetBytes(byte value)
        {
            return new byte[] { value };
        }

        /// <summary>
        /// The 16-bit word at offset, high byte first.
        /// </summary>
        protected int GetValueWord(byte[] data, int offset)
        {
            return (data[offset] << 8) | data[offset + 1];
        }
    }
}
