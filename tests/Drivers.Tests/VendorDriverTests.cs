/*
 * Checks, one inline case at a time, that each vendor driver reads a simulated Modbus TCP device
 * into the expected point values. The driver first goes through a BinaryFormatter round trip, so
 * only what survives serialization drives the poll. The device gets zeroed registers for every
 * frame in the driver's sequence, and the case's values are then laid over them. It is started and
 * polled through ModbusDriverTests until enough replies have arrived. The listed points are
 * compared only after the device is stopped.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using Renmevik.Drivers;
using Xunit;

namespace Drivers.Tests
{
    /// <summary>
    /// Cases that share a driver type, such as Wmup, Jufm and JalmeVioSystem, each check a
    /// different slice of that driver's points.
    /// </summary>
    public class VendorDriverTests
    {
        /// <summary>
        /// Each part's driver, saved and loaded as settings.bin does, polls the device holding the
        /// given registers ([unit:]kind@start=values; every other address of its frames holds 0) and
        /// shows the given point values (index=value), worked out by hand from the registers.
        /// </summary>
        [Theory]
        [InlineData(typeof(Renmevik.Drivers.VeldaVio.Rs485kit), "ir@0=12,3456,7,890", "0=123456 1=708.9")]
        [InlineData(typeof(Renmevik.Drivers.IMTechnology.IT1000), "hr@0=1,2,3,450", "0=10002 1=304.5")]
        [InlineData(typeof(Renmevik.Drivers.LightStar.Kdx), "ir@6=1500 ir@10=1,2", "0=1500 1=65538")]
        [InlineData(typeof(Renmevik.Drivers.Omni.TcbTa), "hr@0=256,0,0,256", "0=1 1=65536")]
        [InlineData(typeof(Renmevik.Drivers.SyleLor.SyleLorSolar), "hr@0=0,1234,1,1", "0=123.4 1=65537")]
        [InlineData(typeof(Renmevik.Drivers.Rentetro.Yten), "ir@8=0,215,1,0", "0=21.5 1=6553.6")]
        [InlineData(typeof(Renmevik.Drivers.RensaLor.SofarG3), "hr@1668=0,1234,1,10", "0=12.34 1=6554.6")]
        [InlineData(typeof(Renmevik.Drivers.Vitzro.ViderM4), "ir@18=0,16672 ir@24=0,17096 ir@34=0,16800", "0=10 1=100 2=20")]
        [InlineData(typeof(Renmevik.Drivers.BluBeems.BluBeems1), "hr@52=16672,0,17096,0", "0=10 1=100")]
        [InlineData(typeof(Renmevik.Drivers.Renmero.Mupa), "ir@0=0,16672,0,17096", "0=10 1=100")]
        [InlineData(typeof(Renmevik.Drivers.Drabelio.MasterRtu), "hr@0=3,2 hr@11=55", "0=3 1=2 10=5.5")]
        [InlineData(typeof(Renmevik.Drivers.Navien.CascadeController), "ir@1=65436,255", "0=-10 1=25.5")]
        [InlineData(typeof(Renmevik.Drivers.SiHAS.Aqm300), "ir@0=215,456", "0=21.5 1=45.6")]
        [InlineData(typeof(Renmevik.Drivers.Ekos.EkSeries), "hr@34=16672,0,17096,0", "0=10 1=100")]
        [InlineData(typeof(Renmevik.Drivers.BluEco.BluEcoCo), "hr@1=12,65436,456", "0=12 1=-10 2=45.6")]
        [InlineData(typeof(Renmevik.Drivers.BluEco.BluEcoS150), "hr@2=65506,480,7,8,9", "0=-3 1=48 2=9 3=8 4=7")]
        [InlineData(typeof(Renmevik.Drivers.Raltato.Sf2200c), "ir@8000=1,1,0,77", "0=65537 1=77")]
        [InlineData(typeof(Renmevik.Drivers.TeltaRel.Wmup), "ir@0=3456,78", "0=345.6 1=7.8")]
        [InlineData(typeof(Renmevik.Drivers.TeltaRel.Wmup), "ir@24=65486", "16=-5")]
        [InlineData(typeof(Renmevik.Drivers.LorlaVan.LorlaVanSolar), "ir@0=5,6,1,2", "0=5 1=6 2=65538")]
        [InlineData(typeof(Renmevik.Drivers.TalleTra.Jufm), "ir@0=0,16672,0,17096", "0=10 1=100")]
        [InlineData(typeof(Renmevik.Drivers.TalleTra.Jufm), "ir@8=11520,305,0,16128", "4=20000000.5")]
        [InlineData(typeof(Renmevik.Drivers.BeldeLia.Tfm100p), "hr@0=0,16672,0,17096", "0=10 1=100")]
        [InlineData(typeof(Renmevik.Drivers.PSTec.Hcum), "hr@0=1,2 hr@16=0,1500", "0=65538 1=1500")]
        [InlineData(typeof(Renmevik.Drivers.JalmeVio.JalmeVioSystem), "ir@1071=0,5000", "0=5")]
        [InlineData(typeof(Renmevik.Drivers.JalmeVio.JalmeVioSystem), "ir@1071=0,5500", "0=5.5")]
        [InlineData(typeof(Renmevik.Drivers.LSElectric.Gimac4), "ir@24=16672,0 ir@32=17096,0", "0=10 1=100")]
        [InlineData(typeof(Renmevik.Drivers.LSElectric.HcumC), "hr@4000=16384,0,0,1234", "0=10737418240 1=12.34")]
        [InlineData(typeof(Renmevik.Drivers.LSElectric.HcumDmAm), "hr@4000=16384,0 hr@4012=32767,65535", "0=10737418240 6=21474836470")]
        [InlineData(typeof(Renmevik.Drivers.SFuelCell.SFuelCellSystem), "ir@8=1 ir@10=75", "0=1 1=75")]
        [InlineData(typeof(Renmevik.Drivers.Dodam.Gvc750re), "ir@10=1,4,16672,0", "0=6554 1=10")]
        [InlineData(typeof(Renmevik.Drivers.PriviRix.NovelRtu), "ir@10=5,1,7,0", "0=65541 1=7")]
        [InlineData(typeof(Renmevik.Drivers.Neopis.EpicR510), "hr@296=0,16672 hr@306=0,16256", "0=10 1=1000")]
        [InlineData(typeof(Renmevik.Drivers.Cyvaza.Devc1400), "hr@3=16368,0,0,0,0,42", "0=1 1=42")]
        [InlineData(typeof(Renmevik.Drivers.HyundaiElectric.HgmapSE), "hr@10=17096,0,16672,0", "0=100 1=10")]
        [InlineData(typeof(Renmevik.Drivers.FenneNix.KpamDg10), "hr@1206=16672,0 hr@1306=17096,0", "0=10 1=100")]
        [InlineData(typeof(Renmevik.Drivers.Evlador.Eken900), "ir@6=16672,0,17096,0", "0=10 1=100")]
        [InlineData(typeof(Renmevik.Drivers.AlteNex.Smtd), "ir@13=16256,0", "0=1")]
        [InlineData(typeof(Renmevik.Drivers.Calmevik.Km6080), "ir@138=1,0,0,9", "0=65536 1=9")]
        [InlineData(typeof(Renmevik.Drivers.Lasee.LaseeSolar), "ir@0=123,2,3", "0=12.3 1=131075")]
        [InlineData(typeof(Renmevik.Drivers.Ixretor.ImPro), "ir@0=17096,0,16672,0", "0=100 1=10")]
        [InlineData(typeof(Renmevik.Drivers.RalreTix.RalreTixSystem), "ir@1=2,15", "0=2 1=150")]
        public void Vendor_driver_turns_registers_into_its_values(Type type, string registers, string expected)
        {
            // The deserialized copy is polled, not the instance Activator made, so the driver's
            // sequence and point layout must come through the round trip intact.
            var formatter = new BinaryFormatter();
            var stream = new MemoryStream();
            formatter.Serialize(stream, Activator.CreateInstance(type));
            stream.Position = 0;
            // Every listed type has to derive from ModbusTcpDriver, or the cast throws before any
            // register is read.
            var driver = (ModbusTcpDriver)formatter.Deserialize(stream);

            var device = new ModbusDevice.ModbusTcpDevice();
            // ReadType indexes the name table, so 0 to 3 give co, di, ir and hr. A frame with
            // ReadType 3, StartAddress 100 and Quantity 10 becomes hr registers 100 to 109, all 0,
            // so every address the driver asks for exists on the device.
            foreach (ModbusReadFrame frame in driver.Sequence)
                device.Set(new[] { "co", "di", "ir", "hr" }[(int)frame.ReadType], frame.StartAddress, new ushort[frame.Quantity]);
            // Case values go in after the zeroed frames and overwrite them; "ir@0=12,3456,7,890"
            // puts 12, 3456, 7 and 890 at input registers 0 to 3.
            foreach (var r in registers.Split(' ')) device.Set(r);
            device.Start(0);
            // Counts received packets; Interlocked keeps the count whole if DataRead is raised on
            // another thread while the wait below reads it.
            var rx = 0;
            // Only packets whose text starts with "RX:" count, so sent requests don't advance the
            // wait.
            driver.DataRead += (s, e) => { if (e.Packet.StartsWith("RX:")) Interlocked.Increment(ref rx); };

            // Polling ends once the received packets reach the number of frames, so a driver with
            // four frames needs at least four replies before its values are checked.
            ModbusDriverTests.Run(ModbusDriverTests.At(driver, device), () => rx >= driver.Sequence.Count);
            // The device is stopped before the assertions, so a failing assertion doesn't leave it
            // running.
            device.Stop();

            // Each expected entry splits into an index and a value; "1=708.9" checks point 1
            // against 708.9 to 3 decimal places, and points that aren't listed go unchecked.
            foreach (var point in expected.Split(' ').Select(p => p.Split('=')))
                Assert.Equal(double.Parse(point[1]), driver.GetPointValue(int.Parse(point[0])), 3);
        }
    }
}
