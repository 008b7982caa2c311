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
        }

        public string BusCategory { get; private set; }
    }
}
