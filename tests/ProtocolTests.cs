/*
 * Tests the GD/GF pump driver without hardware. They check that request frames carry the device
 * address and a correct Modbus CRC, and that a written recipe parses back from a read reply. They
 * also check that replies need a matching CRC, that log text is cut at its NUL, and that the
 * factory maps config names to driver singletons.
 */
using System.Collections.Generic;
using System.Linq;
using TorsaZa;
using Xunit;

namespace TorsaZa.Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void GdRequestFrameEndsInItsModbusCrc()
        {
            // Read of register 0x0000, 10 registers, address 1: the frame Modbus documents as 01 03 00 00 00 0A C5 CD.
            byte[] frame = GxSeries.instance().readRegisterCommand(1, 0, 10);
            Assert.Equal(new byte[] { 0x01, 0x03, 0x00, 0x00, 0x00, 0x0A, 0xC5, 0xCD }, frame);
        }

        [Fact]
        public void GdRecipeFramesGoToTheDeviceAddressInSingleAddressMode()
        {
            GxSeries pump = GxSeries.instance();
            // With single-address mode set, each frame built below must carry device address 5 in
            // its first byte.
            pump.setCommAddressMode("SINGLE");
            var recipe = new BasePump.RecipeParameter { seriesName = "GD", runModeStr = "Continuous", ctrlTypeStr = "Speed", runSpeedValue = 100, runSpeedUnit = "rpm" };
            var frames = new[]
            {
                pump.setRecipeCommand(5, ref recipe),
                pump.setQuantModeRecipeId(5, 1),
                pump.setOnTheFlyRunSpeed(5, 50, "rpm", "GD", "Continuous", "Speed"),
                pump.setOnTheFlyRunSpeed(5, 50, "rpm", "GD", 1),
                pump.setOnTheFlyFlowRate(5, 50, "ml/min", "GD", "Continuous", "FlowRate"),
                pump.setOnTheFlyFlowRate(5, 50, "ml/min", "GD", 2),
            };
            foreach (byte[] frame in frames)
            {
                Assert.Equal(5, frame[0]);
                // Recomputing the CRC over all but the last two bytes and appending it must
                // reproduce the frame, so the trailing two bytes are exactly the CRC of the rest.
                Assert.Equal(Checksum.GetCrc16Full(frame.Take(frame.Length - 2).ToArray(), true), frame);
            }
        }

        [Fact]
        public void GfQuantitativeRecipeWritesAndReadsBackItsTenRegisters()
        {
            GxSeries pump = GxSeries.instance();
            var recipe = new BasePump.RecipeParameter { seriesName = "GF", runModeStr = "Quantitative", ctrlTypeStr = "FlowRate",
                runCtrlActive = true, pumpHeadValue = 4, tubingValue = 2, flowRateValue = 250, flowRateUnit = "mL/min",
                targetVolumeValue = 12.5, targetVolumeUnit = "mL", antidripAngle = 30 };
            byte[] frame = pump.setRecipeCommand(1, ref recipe);
            // Modbus write-multiple-registers header: address 1, function 0x10, start register 96,
            // ten registers, 20 data bytes; with the CRC the frame is 7 + 20 + 2 = 29 bytes.
            Assert.Equal(new byte[] { 0x01, 0x10, 0x00, 96, 0x00, 10, 20 }, frame.Take(7));
            Assert.Equal(7 + 20 + 2, frame.Length);

            // Builds the read reply for those registers from the write frame's own 20 data bytes,
            // so parsing it checks the round trip.
            List<byte> reply = Checksum.GetCrc16Full(new byte[] { 0x01, 0x03, 20 }.Concat(frame.Skip(7).Take(20)).ToArray(), true).ToList();
            var back = new BasePump.RecipeParameter { data = new List<byte>() };
            Assert.True(pump.parseRecipeCommand(reply, AppSettings.gfSerialModelName, ref back));
            // Head value 4 comes back as the enum member with that underlying value.
            Assert.Equal((GxSeriesSettings.PumpHeadType)4, back.pumpHeadType);
            Assert.Equal((250.0, "mL/min"), (back.flowRateValue, back.flowRateUnit));
            Assert.Equal((12.5, "mL"), (back.targetVolumeValue, back.targetVolumeUnit));
            Assert.Equal(30, back.antidripAngle);
        }

        [Fact]
        public void ReplyIsTakenOnlyWithItsCrc()
        {
            GxSeries pump = GxSeries.instance();
            List<byte> good = Checksum.GetCrc16Full(new byte[] { 0x01, 0x03, 0x02, 0x12, 0x34 }, true).ToList();
            Assert.True(pump.isReplyMessageValid(good));
            List<byte> bad = new List<byte>(good);
            // One flipped bit in the last CRC byte must be enough for rejection.
            bad[bad.Count - 1] ^= 0x01;
            Assert.False(pump.isReplyMessageValid(bad));
        }

        [Fact]
        public void LogEntryIsItsTextUpToTheNulWithoutEmptyPlaceholders()
        {
            var reply = new List<byte> { 0x01, 0x03, 0x78 };
            reply.AddRange(System.Text.Encoding.ASCII.GetBytes("2024/03/04 08:30:12, Admin, %s, Power, On, System started"));
            // Bytes after the NUL must not reach the entry.
            reply.AddRange(new byte[] { 0x00, 0x41, 0x42 });
            Assert.True(GxSeries.instance().parseSystemLog(reply, out string entry));
            // The placeholder field is dropped and every kept field, the last included, is
            // followed by a comma and space.
            Assert.Equal("2024/03/04 08:30:12, Admin, Power, On, System started, ", entry);
        }

        [Fact]
        public void FactoryMapsConfigNameToDriver()
        {
            // Known names yield the very objects instance() returns; an unknown name yields null.
            Assert.Same(GxSeries.instance(), SimplePumpFactory.create("GD_Series"));
            Assert.Same(dLSP501.instance(), SimplePumpFactory.create("dLSP501"));
            Assert.Null(SimplePumpFactory.create("NoSuchSeries"));
        }
    }
}
