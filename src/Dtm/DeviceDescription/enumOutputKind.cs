namespace SELBERO.PF.UDCGS.Dtm.DeviceDescription
{
    #region Enumeration types

    /// <summary>
    /// Output kind of the sensor 
    /// </summary>
    public enum enumOutputKind : int
    {
        /// <summary>
        /// None is 0, the default of the enum type, so an unset output kind reads as None.
        /// </summary>
        None,
        Switch,
        Analog
    }
    #endregion
}
