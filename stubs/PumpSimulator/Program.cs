// Console entry of the pump simulator (stand-in for the pump, see PumpSimulator.cs):
//   mono PumpSimulator.exe <port> <datafile>
// serves the port until the process is ended.
using System;
using System.Threading;

namespace TorsaZa.Stubs
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: mono PumpSimulator.exe <port> <datafile>");
                return 2;
            }
            PumpSimulator simulator = new PumpSimulator(args[0], args[1]);
            simulator.Start();
            Console.WriteLine("PumpSimulator: address {0} on {1}", simulator.Address, args[0]);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
