/*
 * Drives the DTM through the interfaces a frame uses while no device is connected, and checks the
 * XML each call returns or the data set it leaves behind. Most tests either build a bare DtmMain
 * and cast it to one interface, or get a set-up instance from TestFrame.NewDtm, which calls
 * Environment2 before InitNew. Replies are parsed with XmlSeeker and queried by XPath with the x
 * and fdt prefixes. Values are read back through the DtmBo that the Bo extension returns. The
 * registry test writes its entries under the current user's classes key and removes them again.
 */
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;
using CWBaseDefinitions;
using Jigfdt.Fdt100;
using Microsoft.Win32;
using SELBERO.DTM.Utilities;
using SELBERO.PF.UDCGS.Dtm;
using Xunit;

namespace Tests
{
    /// <summary>
    /// What a frame asks of the DTM offline, called as a frame calls it.
    /// </summary>
    public class DtmMainTests
    {
        /// <summary>
        /// Wraps a reply string for the XPath queries below; every test queries through it, so the
        /// x and fdt prefixes in their paths rely on how XmlSeeker maps the reply's namespaces.
        /// </summary>
        private static XmlSeeker Xml(string text)
        {
            return new XmlSeeker(text);
        }

        [Fact]
        public void GetInformationDescribesTheDtmAndItsDeviceType()
        {
            // GetInformation is given an empty string, and the reply must name exactly one device
            // type whose ids match those that the identification and parameter tests further down
            // expect.
            XmlSeeker info = Xml(((IDtmInformation2)new DtmMain()).GetInformation(""));

            Assert.Equal("UDC-GS", info.SelectSingleNode("//x:DtmInfo/fdt:VersionInformation/@name").Value);
            Assert.Equal("Northwind Sensors", info.SelectSingleNode("//x:DtmInfo/fdt:VersionInformation/@vendor").Value);
            Assert.Equal("1.1.0.0", info.SelectSingleNode("//x:DtmInfo/fdt:VersionInformation/@version").Value);
            Assert.Equal("2022-07-30", info.SelectSingleNode("//x:DtmInfo/fdt:VersionInformation/@date").Value);
            XmlNodeList types = info.SelectNodes("//fdt:DtmDeviceType");
            Assert.Equal(1, types.Count);
            XmlElement type = (XmlElement)types[0];
            Assert.Equal("1", type.GetAttribute("manufacturerId"));
            // The id is compared as decimal text: 0x00100705 is 1048576 + 1792 + 5 = 1050373, the
            // value that the identification and parameter tests expect.
            Assert.Equal(0x00100705.ToString(), type.GetAttribute("deviceTypeId"));
            Assert.Equal("2C4CD8B8-D509-4ECB-94A7-019F12569C8B", ((XmlElement)type.SelectSingleNode("*[local-name()='BusCategory']")).GetAttribute("busCategory"));
            // Two Language elements are required, and the icon path is checked only by its ending,
            // so its folder part is not fixed here.
            Assert.Equal(2, type.SelectNodes("*[local-name()='Language']").Count);
            Assert.EndsWith("UDCGS.ico", ((XmlElement)type.SelectSingleNode("*[local-name()='Icon']")).GetAttribute("path"));
        }

        [Fact]
        public void DeviceIdentificationAnswersListedAndUnknownDeviceTypes()
        {
            IDtmInformation2 dtm = new DtmMain();
            // The device type name goes into the {0} placeholder; the template has no other
            // braces, so string.Format leaves the rest unchanged.
            string request = "<FDT xmlns=\"x-schema:FDTIOLinkDeviceTypeIdentSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\">"
                + "<fdt:DtmDeviceType><fdt:VersionInformation name=\"{0}\"/></fdt:DtmDeviceType></FDT>";

            XmlSeeker known = Xml(dtm.GetDeviceIdentificationInformation(string.Format(request, "UDC-GS"), ""));
            XmlSeeker unknown = Xml(dtm.GetDeviceIdentificationInformation(string.Format(request, "UDC-XX"), ""));

            Assert.Equal("1", known.SelectSingleNode("//x:DeviceIdentification/x:IdManufacturer/@fdt:manufacturerId").Value);
            Assert.Equal("1050373", known.SelectSingleNode("//x:DeviceIdentification/x:IdTypeID/@fdt:deviceTypeId").Value);
            // An unknown name still yields a DeviceIdentifications element, only with no
            // DeviceIdentification inside, rather than an empty reply or an error.
            Assert.NotNull(unknown.SelectSingleNode("//x:DeviceIdentifications"));
            Assert.Null(unknown.SelectSingleNode("//x:DeviceIdentification"));
        }

        [Fact]
        public void InitNewSetsUpTheDataSetOfTheDeviceType()
        {
            DtmMain dtm = new DtmMain();

            // The rejected name comes first, so the test also proves a failed InitNew does not
            // stop the same instance from being set up afterwards.
            Assert.False(((IDtm2)dtm).InitNew("UDC-XX"));
            Assert.True(((IDtm2)dtm).InitNew("UDC-GS"));

            DtmBo bo = dtm.Bo();
            Assert.Equal("UDC-GS", bo.GetDataItem<string>(VAR.VarDeviceName).Value);
            Assert.Equal(255, bo.GetDataItem<int>(VAR.VarRangeMax).Value);
            // Four functions are held by the business object; the function list in the menu test
            // below has three entries and is checked on its own.
            Assert.Equal(4, bo.Functions.Count);
            // These lookups only have to find a command and a print menu; their content is not
            // checked here.
            Assert.NotNull(bo.GetCmd((int)VAR.VarParameterSet4UpperThreshold));
            Assert.NotNull(bo.GetPrintMenu(VAR.ControlParameter.ToString()));
        }

        [Fact]
        public void CreatedByItsProgIdAndGivenItsEnvironmentItListsTheMenuFunctions()
        {
            // Single throws unless exactly one type in the assembly carries this ProgId, so a
            // duplicated or changed ProgId fails here; the instance is then created through its
            // public parameterless constructor.
            System.Type type = typeof(DtmMain).Assembly.GetTypes().Single(t => t.GetCustomAttributes<ProgIdAttribute>().Any(p => p.Value == "RalleVio.DtmMain"));
            IDtm2 dtm = (IDtm2)System.Activator.CreateInstance(type);

            // Environment2 comes before InitNew, the order a frame uses; a fresh TestContainer is
            // enough since no dialog or document is expected.
            Assert.True(dtm.Environment2("DTM1", new TestContainer(), ""));
            Assert.True(dtm.InitNew("UDC-GS"));
            XmlSeeker functions = Xml(dtm.GetFunctions(""));

            XmlNodeList list = functions.SelectNodes("//x:Function");
            // Entries are checked in document order as functionId, name and progId joined with
            // bars; Help's third part is empty, so it carries no progId or an empty one.
            Assert.Equal(3, list.Count);
            Assert.Equal("100|Configuration|PFDDE3377UDCDtm.ConfigurationControl", Describe(list[0]));
            Assert.Equal("190|Help|", Describe(list[1]));
            Assert.Equal("300|About|PFDDE3377UDCDtm.AboutControl", Describe(list[2]));
        }

        private static string Describe(XmlNode function)
        {
            XmlElement e = (XmlElement)function;
            // Attributes are read in the FDT data types namespace; GetAttribute returns an empty
            // string for a missing attribute, which is how a function without progId yields a
            // trailing bar.
            string ns = XmlSeeker.CFDTNAMESPACE;
            return e.GetAttribute("functionId", ns) + "|" + e.GetAttribute("name", ns) + "|" + e.GetAttribute("progId", ns);
        }

        [Fact]
        public void SetParametersTakesTheTagAndGetParametersExportsTheDataSet()
        {
            TestContainer container;
            // NewDtm has already called Environment2 and InitNew("UDC-GS"), so SetParameters works
            // on an existing data set.
            DtmMain dtm = TestFrame.NewDtm(out container);
            IDtmParameter parameters = dtm;

            // The tag comes from the fdt:tag attribute of DtmDevice and each Variable is matched
            // by its name attribute; its value arrives as the text "1" and must come out as the
            // int 1.
            Assert.True(parameters.SetParameters("", "<FDT xmlns=\"x-schema:DTMParameterSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\">"
                + "<DtmDevice fdt:tag=\"Tank 3\"><Variable name=\"VarOutputLogic\" value=\"1\"/></DtmDevice></FDT>"));

            Assert.Equal("Tank 3", dtm.Bo().GetDataItem<string>(VAR.VarTag).Value);
            Assert.Equal(1, dtm.Bo().GetDataItem<int>(VAR.VarOutputLogic).Value);
            // The export carries the device type ids together with the values just imported, in
            // the same shape: the tag as fdt:tag and the variable as a Variable element with a
            // text value.
            XmlSeeker exported = Xml(parameters.GetParameters(""));
            XmlElement type = (XmlElement)exported.SelectSingleNode("//x:DtmDeviceType");
            Assert.Equal("1", type.GetAttribute("manufacturerId"));
            Assert.Equal("1050373", type.GetAttribute("deviceTypeId"));
            Assert.Equal("Tank 3", exported.SelectSingleNode("//x:DtmDevice/@fdt:tag").Value);
            Assert.Equal("1", exported.SelectSingleNode("//x:Variable[@name='VarOutputLogic']/@value").Value);
        }

        [Fact]
        public void DataAccessListsReadsAndWritesItems()
        {
            TestContainer container;
            DtmMain dtm = TestFrame.NewDtm(out container);
            IDtmSingleInstanceDataAccess access = dtm;
            string selection = "<FDT xmlns=\"x-schema:DTMItemListSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\"><ItemSelectionList>"
                + "<ItemSelection fdt:id=\"VarWeighting\"/><ItemSelection fdt:id=\"VarDeviceName\"/></ItemSelectionList></FDT>";

            // The item list must describe VarWeighting with the unit %, the unit the print report
            // in FileTests also shows beside the value.
            Assert.NotNull(Xml(access.GetItemList()).SelectSingleNode("//x:Item[@fdt:id='VarWeighting' and @fdt:unit='%']"));
            // Both items name VarWeighting: 40 is accepted and "x" is refused, results come back
            // in request order, and the read below still sees 40, so a refused item leaves the
            // value as it was.
            string written = access.Write("<FDT xmlns=\"x-schema:DTMItemListSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\"><ItemList>"
                + "<Item fdt:id=\"VarWeighting\" fdt:value=\"40\"/><Item fdt:id=\"VarWeighting\" fdt:value=\"x\"/></ItemList></FDT>");

            Assert.Equal("ok", Xml(written).SelectNodes("//x:Item/@fdt:result")[0].Value);
            Assert.Equal("refused", Xml(written).SelectNodes("//x:Item/@fdt:result")[1].Value);
            XmlSeeker read = Xml(access.Read(selection));
            Assert.Equal("40", read.SelectSingleNode("//x:Item[@fdt:id='VarWeighting']/@fdt:value").Value);
            // toBeWritten is true for the edited item only; VarDeviceName, untouched since
            // InitNew, reads false.
            Assert.Equal("true", read.SelectSingleNode("//x:Item[@fdt:id='VarWeighting']/@fdt:toBeWritten").Value);
            Assert.Equal("false", read.SelectSingleNode("//x:Item[@fdt:id='VarDeviceName']/@fdt:toBeWritten").Value);

            ((IDtmSingleDeviceDataAccess)dtm).ItemListRequest("1");
            // ItemListRequest with invoke id "1" must have answered through OnItemListResponse
            // before it returned, since Responses is read right away; the container stores the
            // reply as "1:" plus the same list that GetItemList gives.
            Assert.Equal("1:" + access.GetItemList(), container.Responses[0]);
        }

        [Fact]
        public void InstanceDataSurvivesSaveAndLoad()
        {
            TestContainer container;
            DtmMain dtm = TestFrame.NewDtm(out container);
            DtmBo bo = dtm.Bo();
            // A string, an int and a float are set, so one item of each type has to survive
            // SaveXml and LoadXml.
            bo.GetDataItem<string>(VAR.VarTag).Value = "Silo 1";
            bo.GetDataItem<int>(VAR.VarAutomaticDistanceDetection).Value = 1;
            bo.GetDataItem<float>(VAR.VarSensorCycleTime).Value = 2.5f;

            string saved = ((IPersistXML)dtm).SaveXml();
            // The copy gets neither Environment2 nor InitNew; LoadXml alone must rebuild the data
            // set of the device type.
            DtmMain loaded = new DtmMain();
            Assert.True(((IPersistXML)loaded).LoadXml(saved));

            DtmBo copy = loaded.Bo();
            Assert.Equal("Silo 1", copy.GetDataItem<string>(VAR.VarTag).Value);
            Assert.Equal(2.5f, copy.GetDataItem<float>(VAR.VarSensorCycleTime).Value);
            // Restored values are evaluated (OnItemChanged(true)): automatic distance detection hides
            // the fixed distance.
            Assert.False(copy.GetDataItem(VAR.VarFixedOperationDistance).IsVisible);
            // The teach-in read index, never set before saving, reads -1 in the loaded copy.
            Assert.Equal(-1, copy.GetDataItem<int>(VAR.VarTeachinReadIndex).Value);
        }

        [Fact]
        public void RegisterClassWritesAndUnregisterClassRemovesTheRegistryEntries()
        {
            // The key is given in full registry path form with the root named; the current user's
            // classes key is used because it is writable without administrator rights.
            string key = "HKEY_CURRENT_USER\\Software\\Classes\\CLSID\\{" + DtmConsts.CCLASSID + "}";

            DtmMain.RegisterClass(key);
            using (RegistryKey cls = Registry.CurrentUser.OpenSubKey("Software\\Classes\\CLSID\\{" + DtmConsts.CCLASSID + "}"))
                Assert.NotNull(cls.OpenSubKey("Implemented Categories\\" + CWGenericBase.CWBaseDTM.CCATID_FDTDTM));
            // UnregisterClass is non-public and static, so it is reached by reflection with the
            // same key text; afterwards the CLSID key must still open while its Implemented
            // Categories subkey is gone.
            typeof(DtmMain).GetMethod("UnregisterClass", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .Invoke(null, new object[] { key });
            using (RegistryKey cls = Registry.CurrentUser.OpenSubKey("Software\\Classes\\CLSID\\{" + DtmConsts.CCLASSID + "}"))
                Assert.Null(cls.OpenSubKey("Implemented Categories"));
        }
    }
}
