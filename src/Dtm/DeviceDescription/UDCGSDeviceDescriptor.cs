/*
 * Extends the IO-Link device descriptor with settings read from optional attributes of the
 * device's XML element. Each attribute that is present overrides a default set in the field
 * initializers, and absent attributes keep those defaults. All values are set once in the
 * constructor, which lets the public fields stay readonly. The results are exposed as readonly
 * fields and get-only properties for range, resolution factor, output kinds and web link.
 */
using System;
using System.Xml;
using SELBERO.DTM.General;
using SELBERO.DTM.Utilities;
using SELBERO.PROTOCOL.IOLINK.DeviceDescription;
using CWGenericBase;

namespace SELBERO.PF.UDCGS.Dtm.DeviceDescription
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class UDCGSDeviceDescriptor : IoLinkDeviceDescriptor
    {
        /// <summary>
        /// Defaults used when the element lacks RangeMin, RangeMax or ResFactor: a range of 0 to
        /// 255 and a factor of 10.
        /// </summary>
        private int m_RangeMax = 255;
        private int m_RangeMin = 0;
        private int m_ResolutionFactor = 10;
        /// <summary>
        /// Left at the enum's default value unless the matching attribute names a recognized kind.
        /// </summary>
        private enumOutputKind m_OutputType1;
        private enumOutputKind m_OutputType2;

        /// <summary>
        /// Stays 0 when the attribute is absent.
        /// </summary>
        public readonly int NoEchoTrendValue;
        public readonly int AutoAmplitudeOffset = 2;
        public readonly int AutoDistanceOffset = 2;
        public readonly bool ProgrammingButtonsLocked = true;
        
        /// <summary>
        /// Initializes a UDCGSDeviceDescriptor object.
        /// </summary>
        /// <param name="deviceelement">XmlElement containing the set of device specific instructions</param>
        /// <param name="datapath">Path to additional resources. For example, directory of the DeviceDescriptorList.xml</param>
        /// <param name="id">Unique identifier for this descriptor.</param>
        public UDCGSDeviceDescriptor(XmlElement deviceelement, string datapath, string id)
            : base(deviceelement, datapath, id)
        {
            if (deviceelement.HasAttribute("NoEchoTrendValue"))
                NoEchoTrendValue = ToolFunctions.ToInt(deviceelement.GetAttribute("NoEchoTrendValue"));
            
            // The value is upper-cased before comparing, so only YES in any letter case gives
            // true; any other present value, such as no or true, clears the default of true.
            if (deviceelement.HasAttribute("ProgrammingButtonsLocked"))
                ProgrammingButtonsLocked = deviceelement.GetAttribute("ProgrammingButtonsLocked").ToUpper()=="YES";
            
            if (deviceelement.HasAttribute("AutoAmplitudeOffset"))
                AutoAmplitudeOffset = ToolFunctions.ToInt(deviceelement.GetAttribute("AutoAmplitudeOffset"));

            // The attribute is read under the name AutoDistanceeOffset, with a doubled e, so the
            // XML must use that exact spelling to replace the default of 2.
            if (deviceelement.HasAttribute("AutoDistanceeOffset"))
                AutoDistanceOffset = ToolFunctions.ToInt(deviceelement.GetAttribute("AutoDistanceeOffset"));
            
            if (deviceelement.HasAttribute("ResFactor"))
                m_ResolutionFactor = ToolFunctions.ToInt(deviceelement.GetAttribute("ResFactor"));
            
            if (deviceelement.HasAttribute("RangeMin"))
                m_RangeMin = ToolFunctions.ToInt(deviceelement.GetAttribute("RangeMin"));
            
            if (deviceelement.HasAttribute("RangeMax"))
                m_RangeMax = ToolFunctions.ToInt(deviceelement.GetAttribute("RangeMax"));
            
            if (deviceelement.HasAttribute("OutputType1"))
            {
                // Only ANALOG and SWITCH, in any letter case, are recognized; any other text
                // leaves OutputType1 unchanged, and the same holds for OutputType2 below.
                switch (deviceelement.GetAttribute("OutputType1").ToUpper())
                {
                    case "ANALOG":
                        m_OutputType1 = enumOutputKind.Analog;
                        break;
                    case "SWITCH":
                        m_OutputType1 = enumOutputKind.Switch;
                        break;
                }
            }

            if (deviceelement.HasAttribute("OutputType2"))
            {
                switch (deviceelement.GetAttribute("OutputType2").ToUpper())
                {
                    case "ANALOG":
                        m_OutputType2 = enumOutputKind.Analog;
                        break;
                    case "SWITCH":
                        m_OutputType2 = enumOutputKind.Switch;
                        break;
                }
            }

            // Without a WEBLink attribute a fixed default address is used, so this constructor
            // never leaves WEBLink null.
            if (deviceelement.HasAttribute("WEBLink"))
                WEBLink = deviceelement.GetAttribute("WEBLink");
            else
                WEBLink = "www.northwind-sensors.example";
        }
        
        protected override bool Dispose(bool disposing)
        {
            return true;
        }

        /// <summary>
        /// The setter is private, so the constructor is the only place the link is assigned.
        /// </summary>
        public string WEBLink
        {
            get;
            private set;
        }

        public int ResolutionFactor
        {
            get
            {
                return m_ResolutionFactor;
            }
        }

        public int RangeMax
        {
            get
            {
                return m_RangeMax;
            }
        }

        public int RangeMin
        {
            get
            {
                return m_RangeMin;
            }
        }

        public enumOutputKind OutputType1
        {
            get
            {
                return m_OutputType1;
            }
        }

        public enumOutputKind OutputType2
        {
            get
            {
                return m_OutputType2;
            }
        }
    }
}
