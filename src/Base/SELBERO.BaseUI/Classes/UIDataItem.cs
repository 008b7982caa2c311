using System.Collections.Generic;

namespace SELBERO.BaseUI.Classes
{
    /// <summary>
    /// What a registration reports of an item: its value in the registered data set ("" for a
    /// name without item), label text, choices and visibility.
    /// </summary>
    public class UIDataItem
    {
        public string VariableName { get; internal set; }

        public object Value { get; internal set; }

        public string Label { get; internal set; }

        public List<EnumItem> EnumItemList { get; internal set; }

        public bool IsVisible { get; internal set; }
    }

    /// <summary>
    /// One choice of an item: its value and text.
    /// </summary>
    public class EnumItem
    {
        public EnumItem(int id, string text)
        {
            Id = id;
            Text = text;
        }

        public int Id { get; private set; }

        public string Text { get; private set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
