// Stand-in for a GD series pump on its serial line, which does not exist here: a Modbus RTU slave
// on one end of a pty pair. Its 16-bit holding registers are loaded from a plain data file (see
// gd650.txt); reads (0x03) return what is stored, writes (0x06, 0x10) store and echo. Besides that
// it keeps only what the program reads back: run state 0x101 follows run control (96 and 1),
// direction 0x102 follows 97, the system log behind 0x140/0x17C/0x17E, and the factory reset
// (1 to register 9) that puts the data file's values back.
// Mono's SerialPort opens the pty only with the ioctl shim (stubs/ptyshim) in LD_PRELOAD.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace TorsaZa.Stubs
{
    public class PumpSimulator : IDisposable
    {
        private const int StartStopReg = 1;
        private const int FactoryResetReg = 9;
        private const int RunControlReg = 96;
        private const int RunDirectionReg = 97;
        private const int RunStateReg = 0x101;
        private const int RunDirectionStateReg = 0x102;
        private const int LogEntryReg = 0x140;
        private const int LogEntryLen = 60;
        private const int LogPreviousReg = 0x17C;
        private const int LogResetReg = 0x17E;

        /// <summary>Run state for run control Stop, Start, Pause, Resume: stopped, dispensing, pausing, dispensing.</summary>
        private static readonly ushort[] runStates = { 0, 2, 6, 2 };

        private readonly string portName;
        private readonly ushort[] dataFileRegisters = new ushort[0x10000];
        private readonly ushort[] registers = new ushort[0x10000];
        private readonly List<string> log = new List<string>();
        private int logIndex;
        private SerialPort port;
        private Thread thread;
        private volatile bool running;

        public PumpSimulator(string portName, string dataFile)
        {
            this.portName = portName;
            Address = 1;
            load(dataFile);
            factoryReset();
        }

        /// <summary>The slave address it answers to.</summary>
        public int Address { get; private set; }

        public ushort ReadRegister(int register)
        {
            lock (registers) return registers[register];
        }

        public void Start()
        {
            port = new SerialPort(portName, 115200, Parity.None, 8, StopBits.One);
            port.Open();
            running = true;
            thread = new Thread(serve) { IsBackground = true, Name = "PumpSimulator" };
            thread.Start();
        }

        public void Stop()
        {
            running = false;
            thread?.Join();
            port?.Close();
            thread = null;
            port = null;
        }

        public void Dispose()
        {
            Stop();
        }

        private void load(string dataFile)
        {
            foreach (string rawLine in File.ReadAllLines(dataFile))
            {
                string line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                try
                {
                    int eq = line.IndexOf('=');
                    string key = line.Substring(0, eq).Trim();
                    string value = line.Substring(eq + 1).Trim();
                    bool isText = value.StartsWith("\"");
                    value = isText ? value.Substring(1, value.LastIndexOf('"') - 1) : value.Split('#')[0].Trim();
                    if (key == "address") Address = number(value);
                    else if (key == "log") log.Add(value);
                    else if (isText) putText(dataFileRegisters, number(key), value);
                    else dataFileRegisters[number(key)] = (ushort)number(value);
                }
                catch (Exception ex)
                {
                    throw new FormatException(dataFile + ": cannot read \"" + rawLine + "\"", ex);
                }
            }
        }

        private static int number(string str)
        {
            return str.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? int.Parse(str.Substring(2), NumberStyles.HexNumber)
                : int.Parse(str);
        }

        /// <summary>Two characters a register, the first in the high byte.</summary>
        private static void putText(ushort[] regs, int register, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            for (int i = 0; i < bytes.Length; i += 2)
                regs[register + i / 2] = (ushort)((bytes[i] << 8) | (i + 1 < bytes.Length ? bytes[i + 1] : 0));
        }

        private void factoryReset()
        {
            Array.Copy(dataFileRegisters, registers, registers.Length);
            showLogEntry(log.Count - 1);
        }

        /// <summary>
        /// Puts log entry index (clamped to the log) into 0x140 x60, NUL-terminated, and the entry
        /// count into 0x17E.
        /// </summary>
        private void showLogEntry(int index)
        {
            logIndex = Math.Max(0, Math.Min(index, log.Count - 1));
            Array.Clear(registers, LogEntryReg, LogEntryLen);
            if (log.Count > 0)
                putText(registers, LogEntryReg, log[logIndex].Substring(0, Math.Min(log[logIndex].Length, 2 * LogEntryLen - 1)));
            registers[LogResetReg] = (ushort)log.Count;
        }

        private void writeRegister(int register, ushort value)
        {
            registers[register] = value;
            if ((register == RunControlReg || register == StartStopReg) && value < runStates.Length)
                registers[RunStateReg] = runStates[value];
            else if (register == RunDirectionReg)
                registers[RunDirectionStateReg] = value;
            else if (register == LogResetReg)
                showLogEntry(log.Count - 1);
            else if (register == LogPreviousReg)
                showLogEntry(logIndex - value);
            else if (register == FactoryResetReg && value == 1)
                factoryReset();
        }

        private void serve()
        {
            List<byte> frame = new List<byte>();
            int idleMs = 0;
            try
            {
                while (running)
                {
                    int count = port.BytesToRead;
                    if (count > 0)
                    {
                        byte[] bytes = new byte[count];
                        count = port.Read(bytes, 0, count);
                        for (int i = 0; i < count; i++) frame.Add(bytes[i]);
                        idleMs = 0;
                        int length;
                        while ((length = requestLength(frame)) > 0 && frame.Count >= length)
                        {
                            reply(frame.GetRange(0, length).ToArray());
                            frame.RemoveRange(0, length);
                        }
                    }
                    else
                    {
                        // A silence ends a frame: what is left is answered if it is a whole
                        // request (an unknown function gets an exception reply) and then dropped.
                        if (frame.Count > 0 && ++idleMs > 5)
                        {
                            reply(frame.ToArray());
                            frame.Clear();
                        }
                        Thread.Sleep(1);
                    }
                }
            }
            catch (Exception ex)
            {
                if (running) Console.Error.WriteLine("PumpSimulator: " + ex.Message);
            }
        }

        /// <summary>Length of the request at the start of frame from its function code, 0 if not known yet.</summary>
        private static int requestLength(List<byte> frame)
        {
            if (frame.Count < 2) return 0;
            if (frame[1] == 0x03 || frame[1] == 0x06) return 8;
            if (frame[1] == 0x10 && frame.Count >= 7) return 9 + frame[6];
            return 0;
        }

        private void reply(byte[] request)
        {
            byte[] answer = handleRequest(request);
            if (answer != null) port.Write(answer, 0, answer.Length);
        }

        /// <summary>The whole reply to request, or null for none: bad CRC, another slave, or broadcast (address 0).</summary>
        private byte[] handleRequest(byte[] request)
        {
            int len = request.Length;
            if (len < 4 || crc16(request, len - 2) != (request[len - 2] | request[len - 1] << 8)) return null;
            if (request[0] != 0 && request[0] != Address) return null;

            byte function = request[1];
            int register = len < 6 ? 0 : request[2] << 8 | request[3];
            int value = len < 6 ? 0 : request[4] << 8 | request[5];
            List<byte> answer = new List<byte> { request[0], function };
            lock (registers)
            {
                if (function == 0x03 && len == 8 && value >= 1 && value <= 125 && register + value <= 0x10000)
                {
                    answer.Add((byte)(2 * value));
                    for (int i = 0; i < value; i++)
                    {
                        answer.Add((byte)(registers[register + i] >> 8));
                        answer.Add((byte)registers[register + i]);
                    }
                }
                else if (function == 0x06 && len == 8)
                {
                    writeRegister(register, (ushort)value);
                    answer.AddRange(new byte[] { request[2], request[3], request[4], request[5] });
                }
                else if (function == 0x10 && len > 7 && len == 9 + request[6] && request[6] == 2 * value
                    && value >= 1 && value <= 123 && register + value <= 0x10000)
                {
                    for (int i = 0; i < value; i++)
                        writeRegister(register + i, (ushort)(request[7 + 2 * i] << 8 | request[8 + 2 * i]));
                    answer.AddRange(new byte[] { request[2], request[3], request[4], request[5] });
                }
                else
                {
                    // Exception reply: 1 illegal function, 3 illegal data value.
                    answer[1] |= 0x80;
                    answer.Add((byte)(function == 0x03 || function == 0x06 || function == 0x10 ? 3 : 1));
                }
            }
            if (request[0] == 0) return null;
            int crc = crc16(answer.ToArray(), answer.Count);
            answer.Add((byte)crc);
            answer.Add((byte)(crc >> 8));
            return answer.ToArray();
        }

        /// <summary>CRC-16/MODBUS: init 0xFFFF, reflected polynomial 0xA001; sent low byte first.</summary>
        private static int crc16(byte[] data, int len)
        {
            int crc = 0xFFFF;
            for (int i = 0; i < len; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
            }
            return crc;
        }
    }
}
