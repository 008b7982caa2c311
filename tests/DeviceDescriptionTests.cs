/*
 * Loads a descriptor list whose only device gives just a name, a range maximum and a second output
 * type, and checks that every other property takes its default. It also shows that the list is
 * read from the alternate folder when the first folder does not exist.
 */
using System.IO;
using System.Xml;
using SELBERO.PF.UDCGS.Dtm.DeviceDescription;
using Xunit;

namespace Tests
{
    public class DeviceDescriptionTests
    {
        public static string DataPath
        {
            // The Data folder next to the test binaries.
            get { return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Data"); }
        }

        [Fact]
        public void ElementWithoutOptionalAttributesGetsTheDefaults()
        {
            // A random temp folder keeps this list apart from the one in the Data folder.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "DeviceDescriptorList.xml"),
                "<DeviceDescriptorList><Device Name=\"Plain\" RangeMax=\"300\" OutputType2=\"analog\" /></DeviceDescriptorList>");

            // The list is not in the first folder, so it is taken from the alternate path.
            UDCGSDeviceDescriptor desc = (UDCGSDeviceDescriptor)new UDCGSDeviceDescriptorList(DataPath + "/none", dir).GetDescriptionByName("Plain");

            // Only RangeMax and OutputType2 come from the XML; every other property checked here
            // is a default.
            Assert.Equal(300, desc.RangeMax);
            Assert.Equal(0, desc.RangeMin);
            Assert.Equal(10, desc.ResolutionFactor);
            Assert.Equal(enumOutputKind.None, desc.OutputType1);
            Assert.Equal(enumOutputKind.Analog, desc.OutputType2);
            Assert.True(desc.ProgrammingButtonsLocked);
            Assert.Equal(2, desc.AutoDistanceOffset);
            Assert.Equal("www.northwind-sensors.example", desc.WEBLink);
            Assert.Equal("", desc.DevicePicture);
            Assert.Equal(0, desc.IoLinkVendorId1);
        }
    }
}
