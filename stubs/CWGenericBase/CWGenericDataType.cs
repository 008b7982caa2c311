// Stand-in for the third-party DTM toolkit (CWGenericBase): the generic value of one variable.
using System;
using System.Globalization;

namespace CWGenericBase
{
    /// <summary>
    /// One variable's value in one data set. Derived classes store and convert the value.
    /// </summary>
    public abstract class CWGenericDataType
    {
        public abstract object Value { get; set; }

        public int Int
        {
            get { return Convert.ToInt32(Value, CultureInfo.InvariantCulture); }
        }

        public float Float
        {
            get { return Convert.ToSingle(Value, CultureInfo.InvariantCulture); }
        }
    }
}
