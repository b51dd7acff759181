using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using TorsaZa.Stubs;
using Xunit;

namespace TorsaZa.Tests
{
    /// <summary>
    /// A pump on the program's port: socat makes a pty pair, ProgramPort (/dev/ttyUSB0, needs root)
    /// for the program and SimulatorPort for the simulator, which runs in-process with the data
    /// file copied to the test output. The test host must run with the ioctl shim in LD_PRELOAD.
    /// </summary>
    public class PumpSimulatorFixture : IDisposable
    {
        public const string ProgramPort = "/dev/ttyUSB0";
        public const string SimulatorPort = "/tmp/ttyPumpSimulator";

        private readonly Process socat;

        public PumpSimulator Simulator { get; }

        public PumpSimulatorFixture()
        {
            // Links left by an earlier run that was killed would pass the wait below.
            File.Delete(ProgramPort);
            File.Delete(SimulatorPort);
            socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + ProgramPort + " pty,raw,echo=0,link=" + SimulatorPort) { UseShellExecute = false });
            for (int i = 0; i < 100 && !(File.Exists(ProgramPort) && File.Exists(SimulatorPort)); i++)
                Thread.Sleep(50);
            try
            {
                Simulator = new PumpSimulator(SimulatorPort, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "gd650.txt"));
                Simulator.Start();
            }
            catch
            {
                // xunit does not dispose a fixture whose constructor threw.
                Dispose();
                throw;
            }
        }

        public void Dispose()
        {
            Simulator?.Stop();
            if (!socat.HasExited)
            {
                socat.Kill();
                socat.WaitForExit();
            }
            File.Delete(ProgramPort);
            File.Delete(SimulatorPort);
        }
    }

    /// <summary>One fixture for all tests on the pump: the port can be opened by one of them at a time.</summary>
    [CollectionDefinition("Pump simulator")]
    public class PumpSimulatorCollection : ICollectionFixture<PumpSimulatorFixture>
    {
    }
}
