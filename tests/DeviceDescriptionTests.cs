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
            get { return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Data"); }
        }

        [Fact]
        public void ShippedListGivesTheSensorWithItsIdsAndAttributes()
        {
            UDCGSDeviceDescriptorList list = new UDCGSDeviceDescriptorList(DataPath, Path.Combine(DataPath, "missing"));

            Assert.Equal(new[] { "UDC-GS" }, list.GetDeviceNameList());
            UDCGSDeviceDescriptor desc = (UDCGSDeviceDescriptor)list.GetDescriptionByName("UDC-GS");
            Assert.Equal(new byte[] { 0x00, 0x01, 0x10, 0x07, 0x05 },
                new[] { desc.IoLinkVendorId1, desc.IoLinkVendorId2, desc.IoLinkDeviceId1, desc.IoLinkDeviceId2, desc.IoLinkDeviceId3 });
            Assert.True(File.Exists(desc.DevicePicture));
            Assert.True(File.Exists(desc.DeviceIcon));
            Assert.Equal(255, desc.RangeMax);
            Assert.Equal(enumOutputKind.Switch, desc.OutputType1);
            Assert.Equal("www.northwind-sensors.example", desc.WEBLink);
            Assert.Null(list.GetDescriptionByName("other"));
        }

        [Fact]
        public void ElementWithoutOptionalAttributesGetsTheDefaults()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "DeviceDescriptorList.xml"),
                "<DeviceDescriptorList><Device Name=\"Plain\" RangeMax=\"300\" OutputType2=\"analog\" /></DeviceDescriptorList>");

            // The list is not in the first folder, so it is taken from the alternate path.
            UDCGSDeviceDescriptor desc = (UDCGSDeviceDescriptor)new UDCGSDeviceDescriptorList(DataPath + "/none", dir).GetDescriptionByName("Plain");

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
