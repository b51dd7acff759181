// Stand-in for a GD series pump on its serial line, which does not exist here: a Modbus RTU slave
// on one end of a pty pair. Its 16-bit holding registers are loaded from a plain data file (see
// gd650.txt); reads (0x03) return what is stored, writes (0x06, 0x10) store and echo. Besides that
// it keeps only what the program reads back: run state 0x101 follows run control (96 and 1) and
// the full-speed run (6), direction 0x102 follows 97, the recipe block 99..130 shows the stored
// recipe of the run mode in 98 (quantitative: of the recipe number in 99) and keeps what is
// written to it there, run speed 0x103 and flow rate 0x105 follow the recipe's set value, the
// system log behind 0x140/0x17C/0x17E, and the factory reset (1 to register 9) that puts the data
// file's values back.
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
        private const int FullSpeedRunReg = 6;
        private const int FactoryResetReg = 9;
        private const int RunControlReg = 96;
        private const int RunDirectionReg = 97;
        private const int RunModeReg = 98;
        private const int RecipeReg = 99;
        private const int RecipeLen = 32;
        private const int QuantitativeMode = 5;
        private const int RunStateReg = 0x101;
        private const int RunDirectionStateReg = 0x102;
        private const int RunSpeedReg = 0x103;
        private const int FlowRateReg = 0x105;
        private const int LogEntryReg = 0x140;
        private const int LogEntryLen = 60;
        private const int LogPreviousReg = 0x17C;
        private const int LogResetReg = 0x17E;

        /// <summary>Run state for run control Stop, Start, Pause, Resume: stopped, dispensing, pausing, dispensing.</summary>
        private static readonly ushort[] runStates = { 0, 2, 6, 2 };

        /// <summary>
        /// Where the recipe of run mode 1..5 (continuous speed, continuous flow rate, timed speed,
        /// timed flow rate, quantitative) holds its set value, and the run-information register
        /// that follows it: a value/unit pair each.
        /// </summary>
        private static readonly int[,] setValues = { { 99, RunSpeedReg }, { 101, FlowRateReg }, { 99, RunSpeedReg }, { 101, FlowRateReg }, { 102, FlowRateReg } };

        private readonly string portName;
        private readonly ushort[] dataFileRegisters = new ushort[0x10000];
        private readonly ushort[] registers = new ushort[0x10000];
        private readonly List<string> log = new List<string>();
        private readonly Dictionary<string, ushort[]> dataFileRecipes = new Dictionary<string, ushort[]>();
        private readonly Dictionary<string, ushort[]> recipes = new Dictionary<string, ushort[]>();
        private int recipeNumber;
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
            ushort[] target = dataFileRegisters;
            int offset = 0;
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
                    bool lowFirst = isText && value.Substring(value.LastIndexOf('"') + 1).Split('#')[0].Trim() == "lowfirst";
                    value = isText ? value.Substring(1, value.LastIndexOf('"') - 1) : value.Split('#')[0].Trim();
                    if (key == "address") Address = number(value);
                    else if (key == "log") log.Add(value);
                    else if (key == "recipe")
                    {
                        dataFileRecipes[value] = target = new ushort[RecipeLen];
                        offset = RecipeReg;
                    }
                    else if (isText) putText(target, number(key) - offset, value, lowFirst);
                    else target[number(key) - offset] = (ushort)number(value);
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

        /// <summary>Two characters a register, the first in the high byte (lowFirst: in the low byte).</summary>
        private static void putText(ushort[] regs, int register, string text, bool lowFirst = false)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            for (int i = 0; i < bytes.Length; i += 2)
            {
                int first = bytes[i], second = i + 1 < bytes.Length ? bytes[i + 1] : 0;
                regs[register + i / 2] = (ushort)(lowFirst ? (second << 8) | first : (first << 8) | second);
            }
        }

        private void factoryReset()
        {
            Array.Copy(dataFileRegisters, registers, registers.Length);
            recipes.Clear();
            foreach (KeyValuePair<string, ushort[]> recipe in dataFileRecipes)
                recipes[recipe.Key] = (ushort[])recipe.Value.Clone();
            recipeNumber = 1;
            showRecipe();
            showLogEntry(log.Count - 1);
        }

        /// <summary>The stored recipe of the run mode in 98 (quantitative: of the current recipe number); a new one is blank.</summary>
        private ushort[] recipe()
        {
            string key = registers[RunModeReg] == QuantitativeMode ? QuantitativeMode + ":" + recipeNumber : registers[RunModeReg].ToString();
            ushort[] stored;
            if (!recipes.TryGetValue(key, out stored))
                recipes[key] = stored = new ushort[RecipeLen];
            return stored;
        }

        /// <summary>Puts the current recipe into 99..130 and the run information follows its set value.</summary>
        private void showRecipe()
        {
            Array.Copy(recipe(), 0, registers, RecipeReg, RecipeLen);
            followSetValue();
        }

        private void followSetValue()
        {
            int mode = registers[RunModeReg] - 1;
            if (mode < 0 || mode >= setValues.GetLength(0)) return;
            Array.Copy(registers, setValues[mode, 0], registers, setValues[mode, 1], 2);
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
            else if (register == FullSpeedRunReg)
                registers[RunStateReg] = runStates[value == 0 ? 0 : 1];
            else if (register == RunDirectionReg)
                registers[RunDirectionStateReg] = value;
            else if (register == RunModeReg)
                showRecipe();
            else if (register == LogResetReg)
                showLogEntry(log.Count - 1);
            else if (register == LogPreviousReg)
                showLogEntry(logIndex - value);
            else if (register == FactoryResetReg && value == 1)
                factoryReset();

            if (register >= RecipeReg && register < RecipeReg + RecipeLen)
            {
                if (register == RecipeReg && registers[RunModeReg] == QuantitativeMode)
                {
                    recipeNumber = value;
                    showRecipe();
                }
                registers[register] = recipe()[register - RecipeReg] = value;
                followSetValue();
            }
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
