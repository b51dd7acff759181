/*
 * xUnit tests drive the program's form through FormHarness against the pump simulator shared by
 * the "Pump simulator" collection. Each test first opens the port with OpenPumpPort. The tests
 * then check the identity fields, the lights and the port list lock; a failed open on an address
 * the simulator ignores; the confirmation guarding factory reset; and how the exchange rejects
 * replies from another address or with a bad CRC. The last test stops the simulator so a one-shot
 * responder can send exact frames, and restarts it in finally so later tests in the collection
 * find it running.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TorsaZa.Tests
{
    /// <summary>Serial port and device identity jobs, on the pump simulator.</summary>
    [Collection("Pump simulator")]
    public class DeviceTests
    {
        /// <summary>
        /// Shared fixture. Its Simulator serves the pump side of the port and can be read directly
        /// to check what the program wrote.
        /// </summary>
        private readonly PumpSimulatorFixture pump;

        public DeviceTests(PumpSimulatorFixture pump)
        {
            this.pump = pump;
        }

        /// <summary>Refreshes the port list, picks the pump's port and opens it.</summary>
        internal static void OpenPumpPort(FormHarness ui, int address = 1)
        {
            // Refreshing first makes the combo box list the simulator's port before it is
            // selected.
            ui.Call("btnUpdateCommPort_Click");
            ComboBox ports = ui.Field<ComboBox>("comboBoxComPort");
            ports.SelectedItem = PumpSimulatorFixture.ProgramPort;
            // Fails here if the port is missing from the list, rather than later when the port is
            // opened.
            Assert.Equal(PumpSimulatorFixture.ProgramPort, ports.SelectedItem);
            // 1 is the simulator's default address. Any other address gets no answer.
            ui.Field<NumericUpDown>("numDeviceAddress").Value = address;
            ui.Call("btnOpenCommPort_Click");
        }

        [Fact]
        public void OpeningThePortIdentifiesThePumpAndClosingReleasesIt()
        {
            using (var ui = new FormHarness())
            {
                OpenPumpPort(ui);
                // The expected texts are the identity the simulator serves from its data file.
                Assert.True(ui.Field<PictureBox>("GreenLight").Visible);
                Assert.Equal("GD650-1B", ui.Field<TextBox>("textModelNumRead").Text);
                Assert.Equal("202403150007", ui.Field<TextBox>("textSerialNumRead").Text);
                Assert.Equal("1.0", ui.Field<TextBox>("textHardwareVersionRead").Text);
                Assert.StartsWith("1.2.3", ui.Field<TextBox>("textFirmwareVersionRead").Text);
                Assert.Contains("GD650-1B, S/N: 202403150007", ui.Field<TextBoxBase>("txtRunLog").Text);
                Assert.False(ui.Field<ComboBox>("comboBoxComPort").Enabled);

                // A second click on the same button closes the port, as the lights and the
                // re-enabled port list show.
                ui.Call("btnOpenCommPort_Click");
                Assert.True(ui.Field<PictureBox>("RedLight").Visible);
                Assert.False(ui.Field<PictureBox>("GreenLight").Visible);
                Assert.True(ui.Field<ComboBox>("comboBoxComPort").Enabled);
                // Neither opening nor closing the port raised a message box.
                Assert.Empty(ui.Messages);
            }
        }

        [Fact]
        public void AnAddressThePumpDoesNotAnswerClosesThePortAgain()
        {
            using (var ui = new FormHarness())
            {
                string errorLog = Path.Combine(FormHarness.ProgramFolder, "log", "errorLog.txt");
                // Deleting the log first means the check below sees only this run's error.
                // File.Delete does not throw when the file is absent.
                File.Delete(errorLog);
                // The simulator drops requests addressed to other slaves, so the program gets no
                // response.
                OpenPumpPort(ui, 2);
                Assert.False(ui.Field<bool>("comPortOpened"));
                Assert.True(ui.Field<PictureBox>("RedLight").Visible);
                Assert.Contains("no response from device", File.ReadAllText(errorLog));
            }
        }

        [Fact]
        public void FactoryResetReachesThePumpOnlyWhenConfirmed()
        {
            using (var ui = new FormHarness())
            {
                OpenPumpPort(ui);
                // The program's own exchange turns the pump counter-clockwise.
                Assert.True((bool)ui.Call("serialPortCommunicateWithRetry", GxSeries.instance().writeModbusSingleRegisterCommand(1, 97, 2), true, 3));
                // Register 97 is the run direction, and the simulator keeps the value the program
                // wrote.
                Assert.Equal(2, pump.Simulator.ReadRegister(97));

                // Answering No must leave the pump untouched, so 97 still holds 2.
                ui.Answer = DialogResult.No;
                ui.Call("btnFactoryReset_Click");
                Assert.Equal(2, pump.Simulator.ReadRegister(97));

                ui.Answer = DialogResult.Yes;
                // Clearing here leaves only the Yes run's messages for the comparison below.
                ui.Messages.Clear();
                ui.Call("btnFactoryReset_Click");
                // The simulator's factory reset restores 97 to its data file value, 1.
                Assert.Equal(1, pump.Simulator.ReadRegister(97));
                // The prompt comes first, then the success notice.
                Assert.Equal(new[] { Properties.Resources.FactoryResetPrompt, Properties.Resources.FactoryResetSucceeded }, ui.Messages);
            }
        }

        /// <summary>Answers the program's next request once with the given frame, in the pump's place.</summary>
        private static List<byte> AnswerOnce(byte[] reply)
        {
            var request = new List<byte>();
            var port = new SerialPort(PumpSimulatorFixture.SimulatorPort, 115200);
            port.Open();
            new Thread(() =>
            {
                // Polls up to 200 times at 5 ms, about one second, for the 8 bytes of a read
                // request, then replies whether or not they arrived.
                for (int i = 0; i < 200 && request.Count < 8; i++)
                {
                    Thread.Sleep(5);
                    while (port.BytesToRead > 0) request.Add((byte)port.ReadByte());
                }
                port.Write(reply, 0, reply.Length);
                // Keeps the port open briefly so the program can read the reply before the port
                // closes.
                Thread.Sleep(100);
                port.Close();
            }) { IsBackground = true }.Start();
            return request;
        }

        [Fact]
        public void ExchangeFailsOnAReplyFromAnotherAddressOrWithABadCrc()
        {
            using (var ui = new FormHarness())
            {
                OpenPumpPort(ui);
                // Stopping the simulator frees its end of the port so AnswerOnce can open it.
                pump.Simulator.Stop();
                try
                {
                    byte[] read = GxSeries.instance().readRegisterCommand(1, 0x101, 1);
                    // A reply of one register holding 2, followed by its CRC low byte first, as
                    // Modbus sends it.
                    byte[] good = Checksum.GetCrc16Full(new byte[] { 0x01, 0x03, 0x02, 0x00, 0x02 }, true);
                    byte[] otherAddress = Checksum.GetCrc16Full(new byte[] { 0x02, 0x03, 0x02, 0x00, 0x02 }, true);
                    byte[] badCrc = (byte[])good.Clone();
                    // Flipping every bit of the high CRC byte makes the checksum fail to match.
                    badCrc[badCrc.Length - 1] ^= 0xFF;

                    // Each exchange gets its own one-shot responder, opened just before the
                    // request is sent.
                    AnswerOnce(good);
                    Assert.True((bool)ui.Call("serialPortCommunicate", read, true, true, true));
                    AnswerOnce(otherAddress);
                    Assert.False((bool)ui.Call("serialPortCommunicate", read, true, true, true));
                    AnswerOnce(badCrc);
                    Assert.False((bool)ui.Call("serialPortCommunicate", read, true, true, true));
                }
                finally
                {
                    // Gives the last responder thread time to close its port before the simulator
                    // reopens it.
                    FormHarness.Pump(300);
                    pump.Simulator.Start();
                }
            }
        }
    }
}
