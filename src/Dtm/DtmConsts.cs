/*
 * Collects the fixed identity, color, input-character, IO-Link index and COM registration values
 * of this DTM, and builds the device type information reported to the FDT host. DtmMain calls
 * GetDTMInfo once for each device name in the descriptor list. GetDTMInfo combines the constant
 * byte CDEV_VENDORID1 with the descriptor's own ID bytes in the same way as the identification
 * reply built in DtmMain, so both report the same IDs.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

using SELBERO.PROTOCOL.IOLINK.Dtm;
using SELBERO.PROTOCOL.IOLINK.Communication;
using SELBERO.PROTOCOL.IOLINK.DeviceDescription;
using SELBERO.DTM.General;
using SELBERO.DTM.Utilities;
using SELBERO.PF.UDCGS.Dtm.DeviceDescription;

using CWGenericBase;

using CWBaseDefinitions;

namespace SELBERO.PF.UDCGS.Dtm
{
    [ComVisible(false)]
    internal class DtmConsts
    {
        #region OEM Dependant Constants

        /// <summary>
        /// Identity strings reported to the host: DtmMain uses CDEV_MODULE and CDEV_VERSION to
        /// describe the DTM itself, while CDEV_COMPANY and CDEV_DTMVERSION go into every device
        /// type entry built below.
        /// </summary>
        public const string CDEV_DTMVERSION = "1.1.0";
        public const string CDEV_VERSION = "1.1.0.0";
        public const string CDEV_COMPANY = "Northwind Sensors";
        public const string CDEV_MODULE = "UDC-GS";

        /// <summary>
        /// Reported as the DTM date both in the module information and in each device type entry.
        /// </summary>
        public static readonly DateTime CDEV_DATE = new DateTime(2022, 7, 30);

        #region Default color settings
        public static readonly Color CCOLOR_DEFBACKCOLOR = Color.FromArgb(255, 255, 255);
        public static readonly Color CCOLOR_PFCOLOR = Color.FromArgb(070, 167, 150);
        public static readonly Color CCOLOR_DESCLABEL = Color.FromArgb(247, 150, 70);
        #endregion

        #region Permitted input characters
        /// <summary>
        /// Character sets accepted by input fields; the decimal set allows both a period and a
        /// comma as separator.
        /// </summary>
        public static readonly string CVALIDDECCHARS = "01234567890.,";
        public static readonly string CVALIDINTCHARS = "01234567890";
        #endregion

        #region Cyclic Communication constants

        /// <summary>
        /// These ID bytes identify the device. CDEV_VENDORID1 is also used as the high byte of the
        /// device type ID in GetDTMInfo, in the identification reply and in the export.
        /// </summary>
        public const byte CDEV_VENDORID1 = 0x00;
        /// <summary>
        /// The remaining ID bytes; GetDTMInfo takes these IDs from the descriptor instead, so
        /// CDEV_VENDORID1 is the only byte of this group that enters the IDs reported there.
        /// </summary>
        public const byte CDEV_VENDORID2 = 0x01;
        public const byte CDEV_DEVICEID1 = 0x10;
        public const byte CDEV_DEVICEID2 = 0x07;
        public const byte CDEV_DEVICEID3 = 0x05;

        #endregion

        #region ISDU Constants
        // INDEX Definitions

        public const UInt16 CINDEX_STANDARD = 0x0000;
        /// <summary>
        /// Index that receives system command bytes; each command is grouped under the operating
        /// state in which it is available.
        /// </summary>
        public const UInt16 CINDEX_SYSTEMCOMMAND = 0x0002;
        // System Commands available in OperatingState = Operate
        public const byte CCMD_RESTOREFACTORYSETTINGS = 0x81;
        // System Commands available in OperatingState = Teach
        public const byte CCMD_TEACHINSTART = 0xA7;
        public const byte CCMD_TEACHINSTOP = 0xA8;
        public const byte CCMD_TEACHINCANCEL = 0xAF;
        // System Commands available in OperatingState = Measure
        public const byte CCMD_ALINGMENTAIDSTART = 0xB0;
        public const byte CCMD_ALINGMENTAIDSTOP = 0xB1;

        /// <summary>
        /// Index numbers that address device parameters; for example, DataItemAnalysisStop writes 0
        /// to CINDEX_DATATRIGGERSELECT to stop an analysis.
        /// </summary>
        public const UInt16 CINDEX_VENDOR = 0x0010;
        public const UInt16 CINDEX_PRODUCTNAME = 0x0012;
        public const UInt16 CINDEX_PRODUCTID = 0x0013;
        public const UInt16 CINDEX_PRODUCTTEXT = 0x0014;
        public const UInt16 CINDEX_SERIALNUMBER = 0x0015;
        public const UInt16 CINDEX_HARDWAREVERSION = 0x0016;
        public const UInt16 CINDEX_FIRMWAREVERSION = 0x0017;
        public const UInt16 CINDEX_APPLICATIONSPECIFICTAG = 0x0018;
        public const UInt16 CINDEX_FUNCTIONTAG = 0x0019;
        public const UInt16 CINDEX_LOCATIONTAG = 0x001A;
        public const UInt16 CINDEX_PRODUCTDETAILS = 0x001B;
        public const UInt16 CINDEX_PARAMSET1 = 0x0040;
        public const UInt16 CINDEX_PARAMSET2 = 0x0041;
        public const UInt16 CINDEX_PARAMSET3 = 0x0042;
        public const UInt16 CINDEX_PARAMSET4 = 0x0043;
        public const UInt16 CINDEX_OUTPUTLOGIC = 0x0044;
        public const UInt16 CINDEX_EXTENDEDCONFIG = 0x0047;
        public const UInt16 CINDEX_TEACHINCONFIG = 0x004E;
        public const UInt16 CINDEX_TEACHINRESULT = 0x004F;
        public const UInt16 CINDEX_PARAMSETSELECT = 0x0050;
        public const UInt16 CINDEX_MOUNTINGDISTANCE = 0x0060;
        public const UInt16 CINDEX_CYCLETIME = 0x0061;
        public const UInt16 CINDEX_FILTERCONFIG = 0x0063;
        public const UInt16 CINDEX_SYNCHRONISATIONMODE = 0x0065;
        public const UInt16 CINDEX_TEACHHISTOGRAMM = 0x0067;
        public const UInt16 CINDEX_PDOOUTPUTCONFIG = 0x0068;
        public const UInt16 CINDEX_INPUTFUNCTION = 0x0076;
        public const UInt16 CINDEX_LOCATORINDICATION = 0x007F;
        public const UInt16 CINDEX_OPERATIONHOURS = 0x00E0;
        public const UInt16 CINDEX_TEMPERATUREINDICATOR = 0x00E1;
        public const UInt16 CINDEX_TEMPERATUREMONITOR = 0x00E2;
        public const UInt16 CINDEX_DATATRIGGERSELECT = 0x00E9;
        public const UInt16 CINDEX_DATATRIGGERSTATE = 0x00EA;
        public const UInt16 CINDEX_DATATTRIGGERREADSELECT = 0x00EB;
        public const UInt16 CINDEX_MEASUREMENTDATA = 0x00EC;
        public const UInt16 CINDEX_DATATRIGGERREAD = 0x00ED;
        #endregion

        #endregion

        #region COM and function identifiers

        /// <summary>
        /// Must equal the Guid attribute on DtmMain; RegisterClass and UnregisterClass pass it to
        /// the base registration.
        /// </summary>
        public const string CCLASSID = "801284F5-ADEE-4CFE-B86A-EFD108DCFFC4";
        public const string CPROGID = "RalleVio";

        /// <summary>
        /// Each GUI function ID is paired with the ProgID and class ID of the control that presents
        /// it; help and export have function IDs only.
        /// </summary>
        public const int CFUNCID_CONFIGURATION = 100;
        public const string CGUI_PROGID_CONFIGURATION = "RalleVio.ConfigurationControl";
        public const string CGUI_CLASSID_CONFIGURATION = "01E70D74-FF98-4D6D-B327-682647089AB5";

        public const int CFUNCID_HELP = 190;
        public const int CFUNCID_EXPORT = 200;

        public const int CFUNCID_ABOUT = 300;
        public const string CGUI_PROGID_ABOUT = "RalleVio.AboutControl";
        public const string CGUI_CLASSID_ABOUT = "586FD79A-3957-4D43-80D6-052EAEE6E2D5";

        public const int CFUNCID_CONNECTUPDOWNLOAD = 500;
        public const string CGUI_PROGID_CONNECTUPDOWNLOAD = "RalleVio.ConnectUpDownControl";
        public const string CGUI_CLASSID_CONNECTUPDOWNLOAD = "101E1796-70AD-4607-B825-79242BDEB00B";

        public const string CREGBASE = "SOFTWARE\\DORDEVEL+FUCHS\\DTMS\\RalleVio";

        #endregion

        #region DTM Info constants and helpers

        internal static DeviceTypeInfo GetDTMInfo(string devname, 
            SELBERO.DTM.DeviceDescription.DeviceDescriptor devdesc, string datapath)
        {
            DeviceTypeInfo devinfo;

            // The as cast yields null for a null descriptor or for one of another type, which
            // selects the branch with empty ID strings.
            IoLinkDeviceDescriptor iolinkdevdesc = devdesc as IoLinkDeviceDescriptor;
            if (iolinkdevdesc != null)
            {
                // The manufacturer ID is the word made from the two vendor bytes. The device type
                // ID is a double word made from two words: one of CDEV_VENDORID1 and DeviceId1,
                // and one of DeviceId2 and DeviceId3. Both IDs are passed as ToString text.
                devinfo = new DeviceTypeInfo(devname,
                    DtmConsts.CDEV_COMPANY,
                    ToolFunctions.MakeWord(iolinkdevdesc.IoLinkVendorId1, iolinkdevdesc.IoLinkVendorId2).ToString(),
                    ToolFunctions.MakeDWord(ToolFunctions.MakeWord(CDEV_VENDORID1, iolinkdevdesc.IoLinkDeviceId1),
                        ToolFunctions.MakeWord(iolinkdevdesc.IoLinkDeviceId2, iolinkdevdesc.IoLinkDeviceId3)).ToString(),
                    "",
                    DTMACCESS.dtmaccGetFakeParameterSetRights,
                    DtmConsts.CDEV_DTMVERSION,
                    DtmConsts.CDEV_DATE);
            }
            else
            {
                // Without IO-Link IDs the entry still carries name, company, access rights,
                // version and date, and it still gets the IO-Link bus category and languages
                // below, using the same bus category ID string as the identification reply in
                // DtmMain.
                devinfo = new DeviceTypeInfo(devname,
                    DtmConsts.CDEV_COMPANY,
                    "",
                    "",
                    "",
                    DTMACCESS.dtmaccGetFakeParameterSetRights,
                    DtmConsts.CDEV_DTMVERSION,
                    DtmConsts.CDEV_DATE);
            }
            //add busses
            devinfo.AddBusCategory("2C4CD8B8-D509-4ECB-94A7-019F12569C8B", "IO-LINK", COMMTYPE.commtypeStandard);
            // add language support
            devinfo.AddLanguage(LANGUAGE_ID.LANGID_ENGLISH);
            // The icon step below runs only when a descriptor is present and its DeviceIcon is not
            // empty, so a null descriptor still yields a complete entry without an icon.
            devinfo.AddLanguage(LANGUAGE_ID.LANGID_GERMAN);
            // set icon if available
            if (devdesc != null && devdesc.DeviceIcon != "")
                devinfo.SetIcon(devdesc.DeviceIcon);
            return devinfo;
        }
        #endregion

    }
}
