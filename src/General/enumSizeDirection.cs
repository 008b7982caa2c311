namespace SELBERO.PF.UDCGS.General
{
    #region PDF specific orientation types
    /// <summary>
    /// North: Image content itself is already oriented to the north
    /// </summary>
    public enum enumSizeDirection
    {
        /// <summary>
        /// The values step clockwise in eighths of a turn starting at North, so the next direction
        /// is (value + 1) % 8.
        /// </summary>
        North = 0,
        NorthEast = 1,
        East = 2,
        SouthEast = 3,
        South = 4,
        SouthWest = 5,
        West = 6,
        NorthWest = 7, 
        /// <summary>
        /// Max is an alias of NorthWest with value 7; a lookup by value can return either name.
        /// </summary>
        Max = 7,
    }
    #endregion
}
