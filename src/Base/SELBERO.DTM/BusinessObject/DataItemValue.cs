using CWBaseDefinitions;
using CWGenericBase;
using SELBERO.DTM.DataItems;

namespace SELBERO.DTM.BusinessObject
{
    /// <summary>
    /// A data item's value in one data set, as the commands read and set it. Setting converts to
    /// the item's type (any value gives its text for a string item).
    /// </summary>
    internal class DataItemValue : CWGenericDataType
    {
        private DataItem m_Item;
        private DATASET m_Dataset;

        public DataItemValue(DataItem item, DATASET dataset)
        {
            m_Item = item;
            m_Dataset = dataset;
        }

        public override object Value
        {
            get { return m_Item.GetValue(m_Dataset); }
            set { m_Item.SetValue(m_Dataset, value); }
        }
    }
}
