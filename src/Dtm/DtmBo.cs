/*
 * Builds the device business object for one IO-Link sensor DTM on top of IoLinkBaseBo. The
 * constructor registers a single IO-Link bus category, and the property overrides return fixed
 * identity strings, versions and a build date. GetDeviceDescriptorList finds device descriptions
 * in a folder shared by all users. OnInitializeDataset must run before ExportVariables: it casts
 * the descriptor, caches five IO-Link id bytes in fields, and registers functions, data items,
 * IO-Link commands, cyclic readers and the print tree. ExportVariables reads those cached bytes to
 * patch the exported device type, and the byte fields stay 0 until then.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using SELBERO.DTM;
using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.DataItems;
using SELBERO.DTM.Cmds;
using SELBERO.DTM.DeviceDescription;
using SELBERO.DTM.Printing;
using SELBERO.DTM.Communication;
using SELBERO.DTM.Functions;
using SELBERO.DTM.General;

using SELBERO.PROTOCOL.IOLINK.BusinessObject;
using SELBERO.PROTOCOL.IOLINK.Cmds;
using SELBERO.PROTOCOL.IOLINK.Communication;

using DevExpress.XtraCharts;

using System.Diagnostics.CodeAnalysis;


using SELBERO.PF.UDCGS.Dtm.DeviceDescription;
using SELBERO.PF.UDCGS.Dtm.DataItems;
using SELBERO.PF.UDCGS.Cmds;
using System.IO;

namespace SELBERO.PF.UDCGS.Dtm
{
    /// <summary>
    /// ComVisible(false) leaves this type out of what COM clients see.
    /// </summary>
    [ComVisible(false)]
    public class DtmBo : IoLinkBaseBo
    {
        /// <summary>
        /// Holds the bus categories this DTM reports. The constructor fills it with one IO-Link
        /// entry, and DtmBusCategoryList returns it.
        /// </summary>
        private List<DeviceBusCategory> m_DtmBusCategoryList;
        /// <summary>
        /// The five IO-Link id bytes are copied from the device descriptor in OnInitializeDataset.
        /// ExportVariables reads them to build the manufacturerId and deviceTypeId attributes. Each
        /// one holds 0 until that copy happens.
        /// </summary>
        private byte m_IOLinkVendorId1;
        private byte m_IOLinkVendorId2;
        private byte m_IOLinkDeviceId1;
        private byte m_IOLinkDeviceId2;
        private byte m_IOLinkDeviceId3;
        /// <summary>
        /// Starts as an empty dictionary, created in the constructor, that maps string keys to
        /// IoLinkEventData.
        /// </summary>
        private Dictionary<string, IoLinkEventData> m_EventActiveList;
        private object m_LockObject = new object();

		/// <summary>
		/// Passes the data path and two flags set to true to the base constructor. It then creates
		/// the event dictionary and the bus category list.
		/// </summary>
		public DtmBo(string datapath)
			: base(datapath, true, true)
		{
			m_EventActiveList = new Dictionary<string, IoLinkEventData>();

			m_DtmBusCategoryList = new List<DeviceBusCategory>();
			// The only category added is tied to enumCommunicationType.IO_Link, so the DTM reports
			// a single bus type.
			m_DtmBusCategoryList.Add(new DeviceBusCategory("2C4CD8B8-D509-4ECB-94A7-019F12569C8B", "IO-LINK", enumCommunicationType.IO_Link));
            
		}

		/// <summary>
		/// Reads the text stored under the enum name of VAR.LabelDeviceDescription through
		/// GetLangString, so the description follows the loaded language resources.
		/// </summary>
		protected override string DtmDescription
		{
			get
			{
				return GetLangString(VAR.LabelDeviceDescription.ToString(),"");
			}
		}

        /// <summary>
        /// Fixed name that the DTM reports about itself.
        /// </summary>
        protected override string DtmName
		{
			get
			{
				return "UDC-GS";
			}
		}

        /// <summary>
        /// Fixed vendor string that the DTM reports.
        /// </summary>
        protected override string DtmVendorName
		{
			get
			{
				return "Dordevel+Quadalio";
			}
		}

        /// <summary>
        /// Three-part main version. It matches the first three parts of DtmVersion.
        /// </summary>
        protected override string DtmMainVersion
		{
			get
			{
				return "1.1.0";
			}
		}

        /// <summary>
        /// Four-part version. The VarDtmVersion data item repeats the same literal, and nothing in
        /// code links the two, so a version change must edit both.
        /// </summary>
        protected override string DtmVersion
		{
			get
			{
				return "1.1.0.0";
			}

        }

		/// <summary>
		/// Uses the same DtmConsts.CDEV_DATE constant that VarDtmBuildDate formats for display.
		/// </summary>
		protected override DateTime DtmVersionDate
		{
			get
			{
				return DtmConsts.CDEV_DATE;
			}
		}

		/// <summary>
		/// Returns the list built in the constructor. Any change made through this property changes
		/// the stored list.
		/// </summary>
		protected override IList<DeviceBusCategory> DtmBusCategoryList
		{
			get
			{
				return m_DtmBusCategoryList;
			}
		}

        /// <summary>
        /// Each call builds a new descriptor list. It receives the base DataPath and a fixed
        /// relative folder joined onto CommonApplicationData by Path.Combine. Every variant that
        /// uses this relative folder finds the same description files.
        /// </summary>
        protected override DeviceDescriptorList GetDeviceDescriptorList()
        {
            // share .fdt files for all variants of DTMs via AllUser: CommonApplicationData
            string dtm_device_path = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Dordevel+Quadalio\\DTM\\PFDDE3377UDCDtm");
            // The list receives both paths. Where it searches first depends on
            // UDCGSDeviceDescriptorList.
            return new UDCGSDeviceDescriptorList(base.DataPath, dtm_device_path);
        }

        /// <summary>
        /// Before the base export runs, updates the DtmDeviceType element so it carries the IO-Link
        /// ids cached from the device descriptor. Only direct children of the document element are
        /// searched. If none is named DtmDeviceType, the document is passed on unchanged. The base
        /// export always runs with the original arguments.
        /// </summary>
        public override bool ExportVariables(System.Xml.XmlDocument xmldoc, System.Xml.XmlNode rootNode, CWBaseDefinitions.EXPORT exportMode)
        {
            // A long holds the combined values, which are written as decimal text through
            // ToString.
            long deviceType = 0;
            // Matching uses LocalName, so any namespace prefix on the element does not stop a
            // match.
            foreach (System.Xml.XmlNode node in xmldoc.DocumentElement.ChildNodes)
            {
                // A non-element node with this name is skipped, and the search goes on to later
                // children.
                if (node.LocalName == "DtmDeviceType")
                {
                    if (node is System.Xml.XmlElement)
                    {
                        // update device type here 
                        System.Xml.XmlElement element = node as System.Xml.XmlElement;

                        // Combines the two vendor bytes into one word with MakeWord. The argument
                        // order sets which byte each field supplies.
                        deviceType = ToolFunctions.MakeWord(m_IOLinkVendorId1, m_IOLinkVendorId2);
                        // An existing manufacturerId is overwritten and a missing one is added.
                        // Either way the element ends up with one attribute holding the new value.
                        if (element.HasAttribute("manufacturerId"))
                            element.Attributes["manufacturerId"].Value = deviceType.ToString();
                        else
                            element.SetAttribute("manufacturerId", deviceType.ToString());

                        // deviceTypeId is built from four bytes. DtmConsts.CDEV_VENDORID1 is
                        // paired with the first device byte, the second and third device bytes
                        // form another word, and MakeDWord joins the two words. The cached
                        // m_IOLinkVendorId1 is not part of this value.
                        deviceType = ToolFunctions.MakeDWord(ToolFunctions.MakeWord(DtmConsts.CDEV_VENDORID1, m_IOLinkDeviceId1), ToolFunctions.MakeWord(m_IOLinkDeviceId2, m_IOLinkDeviceId3));
                        if (element.HasAttribute("deviceTypeId"))
                            element.Attributes["deviceTypeId"].Value = deviceType.ToString();
                        else
                            element.SetAttribute("deviceTypeId", deviceType.ToString());

                        // Stops after the first element is patched, so any later DtmDeviceType
                        // child is left as it was.
                        break;
                    }
                }
            }
            // The base export sees the document already patched.
            return base.ExportVariables(xmldoc, rootNode, exportMode);
        }

		/// <summary>
		/// Registers everything the dataset needs in a fixed order: UI functions, then cached
		/// descriptor bytes, then data items and validation variables, then IO-Link commands with
		/// their cyclic readers, and finally the print tree. The commands refer to data items by
		/// their VAR numbers, and every one of those items is added above the commands.
		/// </summary>
		protected override void OnInitializeDataset(DeviceDescriptor devdesc)
		{
			// TraceIn here is paired with the TraceOut at the end of the method.
			base.Tracer.TraceIn();

            //--functions---
            base.AddFunction(new UIStandardFunction(DtmConsts.CFUNCID_CONFIGURATION, "PFDDE3377UDCDtm.ConfigurationControl", enumUIStandardType.Parameter) { PrintVariable = VAR.ControlParameter });            			
			// The help function refers to VarHelpFile, which is added as a data item further down.
			base.AddFunction(new ActionShowHelp(DtmConsts.CFUNCID_HELP, this, VAR.MenuHelp, VAR.VarHelpFile));
            // The about page is registered as a user function with its own control name and menu
            // text.
            base.AddFunction(new UIUserFunction(DtmConsts.CFUNCID_ABOUT, "PFDDE3377UDCDtm.AboutControl", VAR.MenuAbout));            			
            // The connect, upload and download control is added as a Connection-type function with
            // IsVisible set to false, so it is not offered as a visible entry.
            UIUserFunction upDownControl = new UIUserFunction(DtmConsts.CFUNCID_CONNECTUPDOWNLOAD, "PFDDE3377UDCDtm.ConnectUpDownControl", VAR.DisplayConnectUpDownload) { IsVisible = false, FunctionType = enumFunctionType.Connection };
			base.AddFunction(upDownControl);


            //---- get info from device dscritpion, to set device specific dataItem values during intialization
            UDCGSDeviceDescriptor udcDevDesc = devdesc as UDCGSDeviceDescriptor;

            // Precondition: devdesc must be a UDCGSDeviceDescriptor. Otherwise the as-cast yields
            // null and this first property read throws.
            m_IOLinkVendorId1 = udcDevDesc.IoLinkVendorId1;
            m_IOLinkVendorId2 = udcDevDesc.IoLinkVendorId2;
            m_IOLinkDeviceId1 = udcDevDesc.IoLinkDeviceId1;
            m_IOLinkDeviceId2 = udcDevDesc.IoLinkDeviceId2;
            m_IOLinkDeviceId3 = udcDevDesc.IoLinkDeviceId3;

			//-----Standard DataItems-----
			base.AddDataItem(new DataItem<string>(VAR.ControlParameter, ""));
		 
			// The tag is tied to the deviceTag extension variable and is left out of reset to
			// default.
			base.AddDataItem(new DataItem<string>(VAR.VarTag, "", true) { ExtensionVariable = enumExtensionVariable.deviceTag, SupportResetToDefault = false });
			// These two string items are created before SetValidationVariables names them by their
			// int values.
			base.AddDataItem(new DataItem<string>(VAR.VarValidateVariable, "", false));
			base.AddDataItem(new DataItem<string>(VAR.VarLastValidationFailVariable, "", false));
			
			// Registers the two items just added as the validation variable and the last-failure
			// variable.
			base.SetValidationVariables((int)VAR.VarValidateVariable, (int)VAR.VarLastValidationFailVariable);

			// The distance text and the three output states start as placeholders and are reset
			// when the connection drops. The bulk data and process data commands fill them.
			base.AddDataItem(new DataItem<string>(VAR.VarDistanceText, "-/-", false) { ResetOnlineValueOnDisconnect = true });
			base.AddDataItem(new DataItem<int>(VAR.VarOutputStateAir, 0, false) { ResetOnlineValueOnDisconnect = true });
			base.AddDataItem(new DataItem<int>(VAR.VarOutputStateSingle, 0, false) { ResetOnlineValueOnDisconnect = true });
			base.AddDataItem(new DataItem<int>(VAR.VarOutputStateDouble, 0, false) { ResetOnlineValueOnDisconnect = true });
			// The help file name item refers back to this object. ActionShowHelp and DataItemHelp
			// both use it through VarHelpFile.
			base.AddDataItem(new DataItemHelpFileName(VAR.VarHelpFile, this));
			// The upper range limit comes from the device descriptor, not from a device read.
			base.AddDataItem(new DataItem<int>(VAR.VarRangeMax, udcDevDesc.RangeMax, false));

			// Starts with the descriptor's DeviceName. It becomes read-only online, where the
			// product-name command fills it from the device.
			base.AddDataItem(new DataItem<string>(VAR.VarDeviceName, devdesc.DeviceName, false) { ReadOnlyOnline = enumReadOnlyHandling.ReadOnly });
            base.AddDataItem(new DataItemWriteValue(VAR.VarWriteValue, this));

			// Upload and download become read-only when offline, so they only work while
			// connected.
			base.AddDataItem(new DataItemUpload(VAR.ButtonUpload, this) { ReadOnlyOffline = enumReadOnlyHandling.ReadOnlyOffline });
			base.AddDataItem(new DataItemDownload(VAR.ButtonDownload, this) { ReadOnlyOffline = enumReadOnlyHandling.ReadOnlyOffline });
			base.AddDataItem(new DataItemOnlineValidation(VAR.VarConnectUpdownload, this));

            base.AddDataItem(new DataItem<string>(VAR.PictureDeviceLogo, devdesc.DevicePicture, false));

			base.AddDataItem(new DataItemSaveData(VAR.ButtonSaveData, this));
			base.AddDataItem(new DataItemLoadData(VAR.ButtonLoadData, this));

			// The print button is tied to the configuration function id registered at the start of
			// this method.
			base.AddDataItem(new DataItemPrint(VAR.ButtonPrint, this, DtmConsts.CFUNCID_CONFIGURATION));
			base.AddDataItem(new DataItemHelp(VAR.ButtonHelp, this, VAR.VarHelpFile));

			// These identity strings show "-/-" until read and go back to it on disconnect. They
			// are read-only both online and offline and are filled only by the string commands
			// below.
			base.AddDataItem(new DataItem<string>(VAR.VarDeviceManufacturer, "-/-", false) { ResetOnlineValueOnDisconnect = true, ReadOnlyOnline = enumReadOnlyHandling.ReadOnly, ReadOnlyOffline = enumReadOnlyHandling.ReadOnly });
			base.AddDataItem(new DataItem<string>(VAR.VarDeviceFamily, "-/-", false) { ResetOnlineValueOnDisconnect = true, ReadOnlyOnline = enumReadOnlyHandling.ReadOnly, ReadOnlyOffline = enumReadOnlyHandling.ReadOnly });
			base.AddDataItem(new DataItem<string>(VAR.VarDevicePartNumber, "-/-", false) { ResetOnlineValueOnDisconnect = true, ReadOnlyOnline = enumReadOnlyHandling.ReadOnly, ReadOnlyOffline = enumReadOnlyHandling.ReadOnly });
			base.AddDataItem(new DataItem<string>(VAR.VarDeviceSerial, "-/-", false) { ResetOnlineValueOnDisconnect = true, ReadOnlyOnline = enumReadOnlyHandling.ReadOnly, ReadOnlyOffline = enumReadOnlyHandling.ReadOnly });

            // The three tags are device variables. The string commands on their tag indexes read
            // and write them.
            base.AddDataItem(new DataItem<string>(VAR.VarFunctionTag, "", true) { IsDeviceVariable = true });
			base.AddDataItem(new DataItem<string>(VAR.VarLocationTag, "", true) { IsDeviceVariable = true });
			base.AddDataItem(new DataItem<string>(VAR.VarApplicationTag, "", true) { IsDeviceVariable = true });

			// Output logic is written by its own byte command and is also one of the targets of
			// the process data command.
			base.AddDataItem(new DataItem<int>(VAR.VarOutputLogic, 0, true) { IsDeviceVariable = true });
			base.AddDataItem(new DataItem<int>(VAR.VarOutputPulseExtension, 0, true) { IsDeviceVariable = true });

            // The selected parameter set has its own item class. The byte command on
            // CINDEX_PARAMSETSELECT writes it.
            base.AddDataItem(new DataItemSelectedParameterSet(VAR.VarSelectedParameterSet, this));
            base.AddDataItem(new DataItem<int>(VAR.VarCSCSensorControl, 0, true) { IsDeviceVariable = true });
			
            // Hysteresis and pulse extension are sent together by one two-byte command on
            // CINDEX_EXTENDEDCONFIG.
            base.AddDataItem(new DataItem<int>(VAR.VarOutputHysterese, 0, true) { IsDeviceVariable = true });

            base.AddDataItem(new DataItem<int>(VAR.VarInputFunction, 0, true) { IsDeviceVariable = true });

			// Each parameter set's upper and lower threshold pair becomes one two-byte command
			// further down. Those commands pass the lower value first and the upper value second,
			// the reverse of the order here.
			base.AddDataItem(new DataItem<int>(VAR.VarParameterSet1UpperThreshold, 0, true) { IsDeviceVariable = true });
			base.AddDataItem(new DataItem<int>(VAR.VarParameterSet1LowerThreshold, 0, true) { IsDeviceVariable = true });
			base.AddDataItem(new DataItem<int>(VAR.VarParameterSet2UpperThreshold, 0, true) { IsDeviceVariable = true });
            base.AddDataItem(new DataItem<int>(VAR.VarParameterSet2LowerThreshold, 0, true) { IsDeviceVariable = true });
			base.AddDataItem(new DataItem<int>(VAR.VarParameterSet3UpperThreshold, 0, true) { IsDeviceVariable = true });
            base.AddDataItem(new DataItem<int>(VAR.VarParameterSet3LowerThreshold, 0, true) { IsDeviceVariable = true });
			base.AddDataItem(new DataItem<int>(VAR.VarParameterSet4UpperThreshold, 0, true) { IsDeviceVariable = true });
            base.AddDataItem(new DataItem<int>(VAR.VarParameterSet4LowerThreshold, 0, true) { IsDeviceVariable = true });

            // Teach-in mode and threshold distance share one two-byte command on
            // CINDEX_TEACHINCONFIG.
            base.AddDataItem(new DataItem<int>(VAR.VarTeachInMode, 0, true) { IsDeviceVariable = true });
            base.AddDataItem(new DataItem<int>(VAR.VarTeachInThresholdDistance, 0, true) { IsDeviceVariable = true });
            base.AddDataItem(new DataItemCmdTeachinStart(VAR.ButtonTeachinStart, this));
            base.AddDataItem(new DataItemCmdTeachinStop(VAR.ButtonTeachinStop, this));
            base.AddDataItem(new DataItemCmdTeachinCancel(VAR.ButtonTeachinCancel, this));
            // The teach-in state item is filled by the teach-in result command, which a 1000 ms
            // cyclic reader polls.
            base.AddDataItem(new DataItemTeachinState(VAR.VarTeachInState, this));
            base.AddDataItem(new DataItemTeachinRead(VAR.VarTeachinReadIndex, this));
            // Unlike most live values, teach-in data resets its offline value on disconnect.
            base.AddDataItem(new DataItem<string>(VAR.VarTeachinData, "", false) { ResetOfflineValueOnDisconnect = true });
            base.AddDataItem(new DataItemTeachinSave(VAR.ButtonTeachInHistogramSave, this));
            base.AddDataItem(new DataItemTeachinOpen(VAR.ButtonTeachInHistogramLoad, this));
            base.AddDataItem(new DataItem<string>(VAR.VarTeachinDataLoad, "", false) { ResetOfflineValueOnDisconnect = true });


            // The evaluation method and the four filter values after it are all sent by a single
            // IoLinkCmdFilter on CINDEX_FILTERCONFIG.
            base.AddDataItem(new DataItemEvaluationMethod(VAR.VarEvaluationMethod, this));
            base.AddDataItem(new DataItem<int>(VAR.VarAverageSkipCount, 0, true) { IsDeviceVariable = true });
			base.AddDataItem(new DataItem<int>(VAR.VarWeighting, 0, true) { IsDeviceVariable = true, Unit = "%" });
			base.AddDataItem(new DataItem<int>(VAR.VarSkipTime, 0, true) { IsDeviceVariable = true, Unit = "ms" });
			base.AddDataItem(new DataItem<int>(VAR.VarAllowedDeviation, 0, true) { IsDeviceVariable = true, Unit = "%" });

			// The cycle time is the only float item, with unit ms and a default scale factor of
			// 0.1.
			base.AddDataItem(new DataItem<float>(VAR.VarSensorCycleTime, 0.0f, true) { IsDeviceVariable = true, Unit = "ms", DefaultScaleFactor = 0.1f });
			// Automatic distance detection and the fixed operating distance are paired in one
			// two-byte command on CINDEX_MOUNTINGDISTANCE.
			base.AddDataItem(new DataItemAutomaticDistanceDetection(VAR.VarAutomaticDistanceDetection, this) { IsDeviceVariable = true });
			base.AddDataItem(new DataItem<int>(VAR.VarFixedOperationDistance, 0, true) { IsDeviceVariable = true, Unit = "mm"  });

			// The synchronization mode is sent by its own byte command.
			base.AddDataItem(new DataItem<int>(VAR.VarSynchronizationMode, 0, true) { IsDeviceVariable = true });

            // The two parameter-select inputs start at -1 and are not device variables. Only the
            // bulk data command writes them.
            base.AddDataItem(new DataItem<int>(VAR.VarInputParameterSelect1, -1, false));
            base.AddDataItem(new DataItem<int>(VAR.VarInputParameterSelect2, -1, false));
            // The trigger mode starts at 1 and has no IO-Link command of its own here.
            base.AddDataItem(new DataItem<int>(VAR.VarTriggerMode, 1, true));

			// The analysis state item is fed by the trigger-state byte command, which is polled
			// every 1000 ms.
			base.AddDataItem(new DataItemAnalysisRead(VAR.VarAnalysisReadIndex, this));
			base.AddDataItem(new DataItemAnalysisState(VAR.VarTriggerState, this));
			// The analysis load buffer resets its offline value on disconnect, the same way the
			// teach-in buffers do.
			base.AddDataItem(new DataItem<string>(VAR.VarAnalysisDataLoad, "", false) { ResetOfflineValueOnDisconnect = true });
			base.AddDataItem(new DataItemAnalysisOpen(VAR.ButtonAnalysisLoadFile, this));
			base.AddDataItem(new DataItemAnalysisSave(VAR.ButtonAnalysisSaveFile, this));
			base.AddDataItem(new DataItemAnalysisStart(VAR.ButtonAnalysisTriggerActivate, this));
			base.AddDataItem(new DataItemAnalysisStop(VAR.ButtonAnalysisTriggerCancel, this));
			base.AddDataItem(new DataItemTransmitterActivate(VAR.ButtonAnalysisTransmitterActivate, this));
            base.AddDataItem(new DataItemTransmitterDeactivate(VAR.ButtonAnalysisTransmitterDeactivate, this));
            // The process output item is written through the output-direction byte command, not
            // through a parameter index.
            base.AddDataItem(new DataItemProcessOutput(VAR.VarProcessOutput, this));
            base.AddDataItem(new DataItemAnalysisData(VAR.VarAnalysisData, this));


            // The trend save and open buttons work with the trend items that follow.
            base.AddDataItem(new DataItemTrendSave(VAR.ButtonTrendSave, this));
            base.AddDataItem(new DataItemTrendOpen(VAR.ButtonTrendOpen, this));

            // The trend settings start at fixed defaults: cycle time 3, follow mode 1, amplitude
            // 1, state 0 and parameter set 0.
            base.AddDataItem(new DataItem<int>(VAR.VarTrendCycleTime, 3, true) { });
            base.AddDataItem(new DataItem<int>(VAR.VarTrendFollowMode, 1, true) { });
            // VarTrendData is written by both the bulk data reader and the process data reader.
            base.AddDataItem(new DataItem<string>(VAR.VarTrendData, "", false));
            base.AddDataItem(new DataItem<string>(VAR.VarTrendDataLoad, "", false));
            base.AddDataItem(new DataItem<int>(VAR.VarTrendAmplitude, 1, true) { });
            base.AddDataItem(new DataItem<int>(VAR.VarTrendState, 0, true) { });
            base.AddDataItem(new DataItem<int>(VAR.VarTrendParameterSet, 0, true) { });

                      

			// Restore factory settings and the alignment aid start and stop are command buttons
			// with their own item classes.
			base.AddDataItem(new DataItemCmdRestoreFactorySettings(VAR.ButtonRestoreFactorySettings, this));
			base.AddDataItem(new DataItemCmdStartAlignmentAid(VAR.ButtonStartAlignmentAid, this));
			base.AddDataItem(new DataItemCmdStopAlignmentAid(VAR.ButtonStopAlignmentAid, this));

			// The locator indication is written by a byte command registered with a different flag
			// pattern from the parameter commands.
			base.AddDataItem(new DataItemLocatorIndication(VAR.VarLocatorIndication, this));

			// The hardware and firmware revisions are filled by the string commands that take the
			// extra argument 7.
			base.AddDataItem(new DataItem<string>(VAR.VarHardwareRevision, "-/-", false) { ResetOnlineValueOnDisconnect = true, ReadOnlyOnline = enumReadOnlyHandling.ReadOnly, ReadOnlyOffline = enumReadOnlyHandling.ReadOnly });
			base.AddDataItem(new DataItem<string>(VAR.VarFirmwareRevision, "-/-", false) { ResetOnlineValueOnDisconnect = true, ReadOnlyOnline = enumReadOnlyHandling.ReadOnly, ReadOnlyOffline = enumReadOnlyHandling.ReadOnly });
			// The product link comes from the device description and is read-only only while
			// connected, unlike the identity fields around it, which are read-only in both states.
			base.AddDataItem(new DataItem<string>(VAR.VarProductDetails, udcDevDesc.WEBLink, false) { ResetOnlineValueOnDisconnect = true, ReadOnlyOnline = enumReadOnlyHandling.ReadOnly });

			// The operating hours are filled by IoLinkCmdOperatingHours.
			base.AddDataItem(new DataItem<string>(VAR.VarOperationHours, "-/-", false) { ResetOnlineValueOnDisconnect = true, ReadOnlyOnline = enumReadOnlyHandling.ReadOnly, ReadOnlyOffline = enumReadOnlyHandling.ReadOnly });
			// The current temperature and the four statistics after the indicator are all targets
			// of the temperature monitor command, which is read every 2000 ms.
			base.AddDataItem(new DataItem<string>(VAR.VarCurrentSenorTemperature, "-/-", false) { ResetOnlineValueOnDisconnect = true, ReadOnlyOnline = enumReadOnlyHandling.ReadOnly, ReadOnlyOffline = enumReadOnlyHandling.ReadOnly });
			// The temperature indicator is an int that starts at -1 rather than "-/-". It has its
			// own 2000 ms cyclic reader.
			base.AddDataItem(new DataItem<int>(VAR.VarTemperatureIndicator, -1, false) { ResetOnlineValueOnDisconnect = true, ReadOnlyOnline = enumReadOnlyHandling.ReadOnly, ReadOnlyOffline = enumReadOnlyHandling.ReadOnly });
			base.AddDataItem(new DataItem<string>(VAR.VarOverTemperatureOperationHours, "-/-", false) { ResetOnlineValueOnDisconnect = true, ReadOnlyOnline = enumReadOnlyHandling.ReadOnly, ReadOnlyOffline = enumReadOnlyHandling.ReadOnly });
			base.AddDataItem(new DataItem<string>(VAR.VarMaxTemperatureExceededCounter, "-/-", false) { ResetOnlineValueOnDisconnect = true, ReadOnlyOnline = enumReadOnlyHandling.ReadOnly, ReadOnlyOffline = enumReadOnlyHandling.ReadOnly });
			base.AddDataItem(new DataItem<string>(VAR.VarMaxTemperatureSeen, "-/-", false) { ResetOnlineValueOnDisconnect = true, ReadOnlyOnline = enumReadOnlyHandling.ReadOnly, ReadOnlyOffline = enumReadOnlyHandling.ReadOnly });
			base.AddDataItem(new DataItem<string>(VAR.VarMinTemperatureSeen, "-/-", false) { ResetOnlineValueOnDisconnect = true, ReadOnlyOnline = enumReadOnlyHandling.ReadOnly, ReadOnlyOffline = enumReadOnlyHandling.ReadOnly });

			// The ten IO-Link identification items, from the vendor id through the data output
			// width, are all filled by one IoLinkCmdIdParameter on CINDEX_STANDARD.
			base.AddDataItem(new DataItem<string>(VAR.VarIOLinkVendorId, "-/-", false) { ResetOnlineValueOnDisconnect = true, ReadOnlyOnline = enumReadOnlyHandling.ReadOnly, ReadOnlyOffline = enumReadOnlyHandling.ReadOnly, Unit = "dec" });
			base.AddDataItem(new DataItem<string>(VAR.VarIOLinkVendorIdHex, "-/-", false) { ResetOnlineValueOnDisconnect = true, ReadOnlyOnline = enumReadOnlyHandling.ReadOnly, ReadOnlyOffline = enumReadOnlyHandling.ReadOnly, Unit = "hex" });
			base.AddDataItem(new DataItem<string>(VAR.VarIOLinkDeviceId, "-/-", false) { ResetOnlineValueOnDisconnect = true, ReadOnlyOnline = enumReadOnlyHandling.ReadOnly, ReadOnlyOffline = enumReadOnlyHandling.ReadOnly, Unit = "dec" });
			base.AddDataItem(new DataItem<string>(VAR.VarIOLinkDeviceIdHex, "-/-", false) { ResetOnlineValueOnDisconnect = true, ReadOnlyOnline = enumReadOnlyHandling.ReadOnly, ReadOnlyOffline = enumReadOnlyHandling.ReadOnly, Unit = "hex" });
			base.AddDataItem(new DataItem<string>(VAR.VarIOLinkProtocolVersion, "-/-", false) { ResetOnlineValueOnDisconnect = true, ReadOnlyOnline = enumReadOnlyHandling.ReadOnly, ReadOnlyOffline = enumReadOnlyHandling.ReadOnly });
			base.AddDataItem(new DataItem<string>(VAR.VarIOLinkSIOSupport, "-/-", false) { ResetOnlineValueOnDisconnect = true, ReadOnlyOnline = enumReadOnlyHandling.ReadOnly, ReadOnlyOffline = enumReadOnlyHandling.ReadOnly });
			base.AddDataItem(new DataItem<string>(VAR.VarIOLinkMinCylceTime, "-/-", false) { ResetOnlineValueOnDisconnect = true, ReadOnlyOnline = enumReadOnlyHandling.ReadOnly, ReadOnlyOffline = enumReadOnlyHandling.ReadOnly, Unit = "ms" });
			base.AddDataItem(new DataItem<string>(VAR.VarIOLinkMasterCylceTime, "-/-", false) { ResetOnlineValueOnDisconnect = true, ReadOnlyOnline = enumReadOnlyHandling.ReadOnly, ReadOnlyOffline = enumReadOnlyHandling.ReadOnly, Unit = "ms" });

			base.AddDataItem(new DataItem<string>(VAR.VarIOLinkDataInput, "-/-", false) { ResetOnlineValueOnDisconnect = true, ReadOnlyOnline = enumReadOnlyHandling.ReadOnly, ReadOnlyOffline = enumReadOnlyHandling.ReadOnly, Unit = "bit" });
			base.AddDataItem(new DataItem<string>(VAR.VarIOLinkDataOutput, "-/-", false) { ResetOnlineValueOnDisconnect = true, ReadOnlyOnline = enumReadOnlyHandling.ReadOnly, ReadOnlyOffline = enumReadOnlyHandling.ReadOnly, Unit = "bit" });
			
			// Static information about the DTM is shown without any device access.
			base.AddDataItem(new DataItem<string>(VAR.VarDtmInformation, "UDC-series", false));
			base.AddDataItem(new DataItem<string>(VAR.VarDtmVersion, "1.1.0.0", false));
			// ToShortDateString formats the build date in the current culture's short date
			// pattern.
			base.AddDataItem(new DataItem<string>(VAR.VarDtmBuildDate, DtmConsts.CDEV_DATE.ToShortDateString(), false));

			// Identity reads are registered with the flags false, false, true. The writable
			// parameters further down use true, true, true.
			base.AddCmd(new IoLinkCmdString(this, DtmConsts.CINDEX_VENDOR, (int)VAR.VarDeviceManufacturer), false, false, true);

			base.AddCmd(new IoLinkCmdString(this, DtmConsts.CINDEX_PRODUCTNAME, (int)VAR.VarDeviceName), false, false, true);

			base.AddCmd(new IoLinkCmdString(this, DtmConsts.CINDEX_PRODUCTTEXT, (int)VAR.VarDeviceFamily), false, false, true);

			base.AddCmd(new IoLinkCmdString(this, DtmConsts.CINDEX_PRODUCTID, (int)VAR.VarDevicePartNumber), false, false, true);

			base.AddCmd(new IoLinkCmdString(this, DtmConsts.CINDEX_SERIALNUMBER, (int)VAR.VarDeviceSerial), false, false, true);

            // This is the first of the parameter commands that use the flags true, true, true.
            base.AddCmd(new IoLinkCmdByte(this, DtmConsts.CINDEX_OUTPUTLOGIC, (int)VAR.VarOutputLogic), true, true, true);

            // The two-byte command takes the VAR values directly, while the single-value commands
            // cast theirs to int.
            base.AddCmd(new IoLinkCmd2Bytes(this, DtmConsts.CINDEX_EXTENDEDCONFIG, VAR.VarOutputHysterese, VAR.VarOutputPulseExtension), true, true, true);

            base.AddCmd(new IoLinkCmdByte(this, DtmConsts.CINDEX_PARAMSETSELECT, (int)VAR.VarSelectedParameterSet), true, true, true);

			// Maps VarCSCSensorControl onto one byte of CINDEX_PDOOUTPUTCONFIG, passing seven -1
			// values and false as further constructor arguments.
			base.AddCmd(new IoLinkCmdBitEnumerated1Byte(this, DtmConsts.CINDEX_PDOOUTPUTCONFIG, (int)VAR.VarCSCSensorControl, -1, -1, -1, -1, -1, -1, -1, false), true, true, true);

            base.AddCmd(new IoLinkCmdByte(this, DtmConsts.CINDEX_INPUTFUNCTION, (int)VAR.VarInputFunction), true, true, true);
            


			//--------Limits-----------	
			
            base.AddCmd(new IoLinkCmd2Bytes(this, DtmConsts.CINDEX_PARAMSET1, VAR.VarParameterSet1LowerThreshold, VAR.VarParameterSet1UpperThreshold), true, true, true);
            // Sets 2 to 4 follow the same lower-then-upper order as set 1.
            base.AddCmd(new IoLinkCmd2Bytes(this, DtmConsts.CINDEX_PARAMSET2, VAR.VarParameterSet2LowerThreshold, VAR.VarParameterSet2UpperThreshold), true, true, true);
            base.AddCmd(new IoLinkCmd2Bytes(this, DtmConsts.CINDEX_PARAMSET3, VAR.VarParameterSet3LowerThreshold, VAR.VarParameterSet3UpperThreshold), true, true, true);
            base.AddCmd(new IoLinkCmd2Bytes(this, DtmConsts.CINDEX_PARAMSET4, VAR.VarParameterSet4LowerThreshold, VAR.VarParameterSet4UpperThreshold), true, true, true);
            // Mode first, threshold distance second.
            base.AddCmd(new IoLinkCmd2Bytes(this, DtmConsts.CINDEX_TEACHINCONFIG, VAR.VarTeachInMode, VAR.VarTeachInThresholdDistance), true, true, true);

            // A single byte on CINDEX_SYNCHRONISATIONMODE carries VarSynchronizationMode.
            base.AddCmd(new IoLinkCmdByte(this, DtmConsts.CINDEX_SYNCHRONISATIONMODE, (int)VAR.VarSynchronizationMode), true, true, true);

            // Automatic detection first, fixed distance second.
            base.AddCmd(new IoLinkCmd2Bytes(this, DtmConsts.CINDEX_MOUNTINGDISTANCE, VAR.VarAutomaticDistanceDetection, VAR.VarFixedOperationDistance), true, true, true);

			//--------Filter-----------

            base.AddCmd(new IoLinkCmdSensorCycleTime(this, DtmConsts.CINDEX_CYCLETIME, (int)VAR.VarSensorCycleTime), true, true, true);
            // The argument order is method, skip count, weighting, allowed deviation, skip time.
            // This differs from the order in which the items were added.
            base.AddCmd(new IoLinkCmdFilter(this, DtmConsts.CINDEX_FILTERCONFIG, (int)VAR.VarEvaluationMethod, (int)VAR.VarAverageSkipCount, (int)VAR.VarWeighting, (int)VAR.VarAllowedDeviation, (int)VAR.VarSkipTime), true, true, true);		


			// The locator indication uses the flags true, false, true.
			base.AddCmd(new IoLinkCmdByte(this, DtmConsts.CINDEX_LOCATORINDICATION, (int)VAR.VarLocatorIndication), true, false, true);
			
			//--------Device Access-----------			
			base.AddCmd(new IoLinkCmdOperatingHours(this, DtmConsts.CINDEX_OPERATIONHOURS, (int)VAR.VarOperationHours), false, false, true);

			// The product details string read can replace the descriptor link set at item
			// creation.
			base.AddCmd(new IoLinkCmdString(this, DtmConsts.CINDEX_PRODUCTDETAILS, (int)VAR.VarProductDetails), false, false, true);

			// Each polled value is built once, handed to a CyclicCmdReader with a period in
			// milliseconds, and also added as a normal command. Here the period is 2 * 1000 = 2000
			// ms, or one read every two seconds.
			IoLinkBaseCmd cmdTemperatureIndicator = new IoLinkCmdByte(this, DtmConsts.CINDEX_TEMPERATUREINDICATOR, (int)VAR.VarTemperatureIndicator);
			base.AddCyclicDataReader(new CyclicCmdReader(DTMModule, cmdTemperatureIndicator, 2 * 1000));
			base.AddCmd(cmdTemperatureIndicator, true, false, true);

			// One temperature monitor read fills five items: over-temperature hours, exceed
			// counter, max seen, min seen and current temperature.
			IoLinkBaseCmd cmdTemperaturMonitor = new IoLinkCmdTemperatureMonitor(this, DtmConsts.CINDEX_TEMPERATUREMONITOR, (int)VAR.VarOverTemperatureOperationHours, (int)VAR.VarMaxTemperatureExceededCounter, (int)VAR.VarMaxTemperatureSeen, (int)VAR.VarMinTemperatureSeen, (int)VAR.VarCurrentSenorTemperature);
			base.AddCyclicDataReader(new CyclicCmdReader(DTMModule, cmdTemperaturMonitor, 2 * 1000));
			base.AddCmd(cmdTemperaturMonitor, true, false, true);

			// Bulk measurement data is polled every 200 ms, five times a second, ten times as
			// often as the 2000 ms temperature reads.
			IoLinkBaseCmd cmdBulkData = new IoLinkCmdBulkData(this, DtmConsts.CINDEX_MEASUREMENTDATA, (int)VAR.VarDistanceText, (int)VAR.VarOutputStateAir, (int)VAR.VarTrendData, (int)VAR.VarInputParameterSelect1, (int)VAR.VarInputParameterSelect2);
			base.AddCyclicDataReader(new CyclicCmdReader(DTMModule, cmdBulkData, 200));
			base.AddCmd(cmdBulkData, true, false, true);

			// Input process data is also polled every 200 ms. It shares VarDistanceText,
			// VarOutputStateAir and VarTrendData with the bulk reader and also writes
			// VarOutputLogic.
			IoLinkBaseCmd cmdProcessData = new IoLinkCmdProcessData(this, enumIOLinkDirection.Input, (int)VAR.VarDistanceText, (int)VAR.VarOutputStateAir, (int)VAR.VarOutputStateSingle, (int)VAR.VarOutputStateDouble, (int)VAR.VarTrendData, (int)VAR.VarOutputLogic);
			base.AddCyclicDataReader(new CyclicCmdReader(DTMModule, cmdProcessData, 200));
			base.AddCmd(cmdProcessData, true, false, true);

			IoLinkBaseCmd cmdTeachInState = new IoLinkCmdTeachInState(this, DtmConsts.CINDEX_TEACHINRESULT, (int)VAR.VarTeachInState);
			// Teach-in and trigger state are polled every 1000 ms so the UI can follow a running
			// operation.
			base.AddCyclicDataReader(new CyclicCmdReader(DTMModule, cmdTeachInState, 1000));
			// The teach-in state command is also registered for normal access with the flags true,
			// false, true.
			base.AddCmd(cmdTeachInState, true, false, true);

			// The trigger state is a single byte on CINDEX_DATATRIGGERSTATE, polled at the same
			// 1000 ms rate as the teach-in state.
			IoLinkBaseCmd cmdTriggerState = new IoLinkCmdByte(this, DtmConsts.CINDEX_DATATRIGGERSTATE, (int)VAR.VarTriggerState);
			base.AddCyclicDataReader(new CyclicCmdReader(DTMModule, cmdTriggerState, 1000));
			base.AddCmd(cmdTriggerState, true, false, true);

			// The process output is tied to the output process data direction, not to a parameter
			// index, and gets no cyclic reader.
			IoLinkBaseCmd cmdProcessOutput = new IoLinkCmdByte(this, enumIOLinkDirection.Output, (int)VAR.VarProcessOutput);
			// Registered with the flags false, false, true and no reader.
			base.AddCmd(cmdProcessOutput, false, false, true);
			
			// The three tag strings are registered with the flags true, true, true, so they follow
			// the same pattern as the writable parameters.
			base.AddCmd(new IoLinkCmdString(this, DtmConsts.CINDEX_FUNCTIONTAG, (int)VAR.VarFunctionTag), true, true, true);
			base.AddCmd(new IoLinkCmdString(this, DtmConsts.CINDEX_LOCATIONTAG, (int)VAR.VarLocationTag), true, true, true);
			base.AddCmd(new IoLinkCmdString(this, DtmConsts.CINDEX_APPLICATIONSPECIFICTAG, (int)VAR.VarApplicationTag), true, true, true);

			// The two revision string commands take 7 as an extra second argument before the
			// index.
			base.AddCmd(new IoLinkCmdString(this, 7, DtmConsts.CINDEX_HARDWAREVERSION, (int)VAR.VarHardwareRevision), false, false, true);
			base.AddCmd(new IoLinkCmdString(this, 7, DtmConsts.CINDEX_FIRMWAREVERSION, (int)VAR.VarFirmwareRevision), false, false, true);
			// One read of CINDEX_STANDARD fills ten display items, both the decimal and hex forms
			// of the ids.
			base.AddCmd(new IoLinkCmdIdParameter(this, DtmConsts.CINDEX_STANDARD, (int)VAR.VarIOLinkVendorId, (int)VAR.VarIOLinkVendorIdHex, (int)VAR.VarIOLinkDeviceId, (int)VAR.VarIOLinkDeviceIdHex, (int)VAR.VarIOLinkProtocolVersion, (int)VAR.VarIOLinkMinCylceTime, (int)VAR.VarIOLinkMasterCylceTime, (int)VAR.VarIOLinkDataInput, (int)VAR.VarIOLinkDataOutput, (int)VAR.VarIOLinkSIOSupport), false, false, true);

			// The root print menu is named after VAR.ControlParameter. The configuration function
			// uses that same name as its PrintVariable, and the print button refers to that
			// function's id.
			PrintRootMenu pmRoot = new PrintRootMenu(base.Tracer, VAR.ControlParameter.ToString());
			// Two reusable locals: pmenu holds the current top-level section and pmenuChilds the
			// current subsection.
			PrintMenu pmenu = null;
			PrintMenu pmenuChilds = null;
			
			// The root is registered first. Sections are then attached beneath it.
			base.AddPrintMenu(pmRoot);
			// In the sensor information section, the identity values are printed from the ONLINE
			// dataset.
			pmenuChilds = new PrintMenu(base.Tracer, VAR.DisplaySensorInformation.ToString());
			pmRoot.AddSubNode(pmenuChilds);
			pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarDeviceManufacturer.ToString(), CWBaseDefinitions.DATASET.ONLINE, "", false));
			pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarDeviceName.ToString(), CWBaseDefinitions.DATASET.ONLINE, "", false));
			pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarDevicePartNumber.ToString(), CWBaseDefinitions.DATASET.ONLINE, "", false));			
			pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarDeviceSerial.ToString(), CWBaseDefinitions.DATASET.ONLINE, "", false));
			
			// The tag entries use the overload without a dataset argument.
			pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarApplicationTag.ToString(), "", false));			
			pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarFunctionTag.ToString(), "", false));
			pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarLocationTag.ToString(), "", false));
						
			// The outputs section holds one subsection with output logic and pulse extension.
			pmenu = new PrintMenu(base.Tracer, VAR.LabelConfigurationOutputs.ToString());
			pmRoot.AddSubNode(pmenu);

			pmenuChilds = new PrintMenu(base.Tracer, VAR.MenuOutputConfiguration.ToString());
			pmenu.AddSubNode(pmenuChilds);

            pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarOutputLogic.ToString(), "", false));
			pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarOutputPulseExtension.ToString(), "", false));
			

			// The sensor configuration section groups thresholds, teach-in, evaluation and
			// synchronization.
			pmenu = new PrintMenu(base.Tracer, VAR.MenuSensorConfiguration.ToString());
			pmRoot.AddSubNode(pmenu);



			// Besides the four threshold pairs, the threshold subsection prints the selected set,
			// the input function and the hysteresis. For each set, upper is listed before lower.
			pmenuChilds = new PrintMenu(base.Tracer, VAR.MenuSensorConfigurationThreshold.ToString());
			pmenu.AddSubNode(pmenuChilds);

            pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarSelectedParameterSet.ToString(), "", false));
            pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarInputFunction.ToString(), "", false));
			pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarParameterSet1UpperThreshold.ToString(), "", false));
			pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarParameterSet1LowerThreshold.ToString(), "", false));
			pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarParameterSet2UpperThreshold.ToString(), "", false));
			pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarParameterSet2LowerThreshold.ToString(), "", false));
			pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarParameterSet3UpperThreshold.ToString(), "", false));
			pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarParameterSet3LowerThreshold.ToString(), "", false));
			pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarParameterSet4UpperThreshold.ToString(), "", false));
            pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarParameterSet4LowerThreshold.ToString(), "", false));
            pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarOutputHysterese.ToString(), "", false));           


			// The teach-in subsection prints its mode and threshold distance.
			pmenuChilds = new PrintMenu(base.Tracer, VAR.MenuSensorConfigurationTeachIn.ToString());
			pmenu.AddSubNode(pmenuChilds);			
			pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarTeachInMode.ToString(), "", false));
            pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarTeachInThresholdDistance.ToString(), "", false));
            			
			// The evaluation subsection also lists cycle time and distance settings. Those three
			// entries pass true as the last argument where the others pass false.
			pmenuChilds = new PrintMenu(base.Tracer, VAR.MenuSensorConfigurationEvaluation.ToString());
			pmenu.AddSubNode(pmenuChilds);

            pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarEvaluationMethod.ToString(), "", false));
            pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarWeighting.ToString(), "", false));
            pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarAverageSkipCount.ToString(), "", false));
			pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarSkipTime.ToString(), "", false));						
			pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarAllowedDeviation.ToString(), "", false));
		
			pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarSensorCycleTime.ToString(), "", true));
			pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarAutomaticDistanceDetection.ToString(), "", true));
			pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarFixedOperationDistance.ToString(), "", true));

			// Synchronization gets its own subsection with one entry.
			pmenuChilds = new PrintMenu(base.Tracer, VAR.MenuSensorConfigurationSynchronization.ToString());
			pmenu.AddSubNode(pmenuChilds);
			pmenuChilds.AddSubNode(new PrintVariable(base.Tracer, VAR.VarSynchronizationMode.ToString(), "", false));

			// The last section prints the DTM version and build date items set above.
			pmenu = new PrintMenu(base.Tracer, VAR.MenuInformationDTM.ToString());
			pmRoot.AddSubNode(pmenu);
			pmenu.AddSubNode(new PrintVariable(base.Tracer, VAR.VarDtmVersion.ToString(), "", false));
			pmenu.AddSubNode(new PrintVariable(base.Tracer, VAR.VarDtmBuildDate.ToString(), "", false));

			// Closes the trace opened at the start of the method.
			base.Tracer.TraceOut();
		}
    }
}
