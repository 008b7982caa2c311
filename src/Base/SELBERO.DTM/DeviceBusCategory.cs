namespace SELBERO.DTM
{
    public enum enumCommunicationType
    {
        IO_Link
    }

    /// <summary>
    /// A bus category (fieldbus protocol) the DTM supports.
    /// </summary>
    public class DeviceBusCategory
    {
        public DeviceBusCategory(string busCategory, string name, enumCommunicationType type)
        {
            BusCategory = busCategory;
            Name = name;
            Type = type;
        }

        public string BusCategory { get; private set; }

        public string Name { get; private set; }

        public enumCommunicationType Type { get; private set; }
    }
}
