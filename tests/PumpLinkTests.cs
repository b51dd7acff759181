using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using TorsaZa;
using Xunit;

namespace TorsaZa.Tests
{
    [Collection("Pump simulator")]
    public class PumpLinkTests
    {
        public PumpLinkTests(PumpSimulatorFixture fixture)
        {
        }

        [Fact]
        public void PumpReplyIsTakenOnlyWithItsCrc()
        {
            GxSeries pump = GxSeries.instance();
            byte[] request = pump.readRegisterCommand(1, 0x120, 8);
            List<byte> reply = new List<byte>();
            using (SerialPort port = new SerialPort(PumpSimulatorFixture.ProgramPort, 115200))
            {
                port.Open();
                port.Write(request, 0, request.Length);
                for (int i = 0; i < 100 && reply.Count < 21; i++)
                {
                    Thread.Sleep(5);
                    while (port.BytesToRead > 0) reply.Add((byte)port.ReadByte());
                }
            }
            Assert.Equal(21, reply.Count);
            Assert.True(pump.isReplyMessageValid(reply));
            reply[3] ^= 0x01;
            Assert.False(pump.isReplyMessageValid(reply));
        }
    }
}
