// STAND-IN, NOT THE PRODUCT: a plain stand-in for the LAN gateway device (the "WebLAN" board)
// that the DALI CONSOLE drives, with the DALI bus behind it. It answers the console's UDP
// requests on a loopback address of this machine and keeps a small state model of the bus
// (control gear after IEC 62386-102, input devices after IEC 62386-103), so that what the
// console writes is what it reads back. Nothing of the real board's firmware is reproduced.
//
//   mono GatewayStandIn.exe [--ip 127.0.0.2] [--population FILE] [--serial PATH]
//
// Ports: 10000 text commands, 10001 bus frames, 2008 boot loader. --serial also serves the
// bus frames on a serial device (one side of a socat pty pair). Lines typed on stdin are sent,
// while a console is connected (F_CONNEC), as input events "EVT=00xxxxxx" (hex digits typed).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GatewayStandIn
{
    class Unit
    {
        public int address = -1;
    }

    class Gear : Unit
    {
        public byte level, min = 1, max = 254, fail = 254, powerOn = 254, fadeTime, fadeRate = 7, type, version = 1;
        public ushort groups;
        public byte[] scenes = Enumerable.Repeat((byte)255, 16).ToArray();
    }

    class Instance
    {
        public byte type, primary = 255, group1 = 255, group2 = 255, scheme;
        public bool enabled = true;
        public byte[] parameters = new byte[256];
    }

    class Sensor : Unit
    {
        public uint groups;
        public byte version = 2;
        public List<Instance> instances = new List<Instance>();
    }

    class Gateway
    {
        const int DevicePort = 10000, ConsolePort = 10001, BootPort = 2008;

        readonly IPAddress ip;
        readonly List<Gear> gears = new List<Gear>();
        readonly List<Sensor> sensors = new List<Sensor>();
        byte dtr0, dtr1, dtr2;
        string mode = "F_SCAN1", polling = "OFF";
        string mac = "10:64:E2:07:F0:6B", boardIp, mask = "255.255.255.0", gateway = "0.0.0.0";
        bool boot;
        readonly Dictionary<int, byte> flash = new Dictionary<int, byte>();
        int programmedSize, programmedSum;
        DateTime searchEnd = DateTime.MinValue;
        int searchFound;
        IPEndPoint monitor;
        UdpClient consoleSocket;

        Gateway(IPAddress ip)
        {
            this.ip = ip;
            boardIp = ip.ToString();
        }

        static void Main(string[] args)
        {
            string address = "127.0.0.2", population = null, serial = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--ip") address = args[i + 1];
                else if (args[i] == "--population") population = args[i + 1];
                else if (args[i] == "--serial") serial = args[i + 1];
            }
            Gateway g = new Gateway(IPAddress.Parse(address));
            if (population != null)
                g.Populate(File.ReadAllLines(population));
            g.Start(serial);
            Console.WriteLine("gateway stand-in on " + address + " ready");
            string line;
            while ((line = Console.ReadLine()) != null)
                g.Inject(line.Trim());
            Thread.Sleep(Timeout.Infinite);
        }

        // "DEVICE addr type level" and "SENSOR addr type,type,...", addr "-" = no short address.
        void Populate(string[] lines)
        {
            foreach (string l in lines)
            {
                string[] p = l.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (p.Length < 3 || p[0].StartsWith("#")) continue;
                int addr = p[1] == "-" ? -1 : int.Parse(p[1]);
                if (p[0] == "DEVICE")
                    gears.Add(new Gear { address = addr, type = byte.Parse(p[2]), level = p.Length > 3 ? byte.Parse(p[3]) : (byte)0 });
                else if (p[0] == "SENSOR")
                {
                    Sensor s = new Sensor { address = addr };
                    foreach (string t in p[2].Split(','))
                        s.instances.Add(new Instance { type = byte.Parse(t) });
                    sensors.Add(s);
                }
            }
        }

        UdpClient Bind(int port)
        {
            UdpClient u = new UdpClient();
            u.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            u.Client.Bind(new IPEndPoint(ip, port));
            return u;
        }

        void Start(string serial)
        {
            Serve(Bind(DevicePort), (data, from) => { string r = TextCommand(Encoding.ASCII.GetString(data), from); return r == null ? null : Encoding.ASCII.GetBytes(r); }, true);
            consoleSocket = Bind(ConsolePort);
            Serve(consoleSocket, (data, from) => Encoding.ASCII.GetBytes(Frame(data)), false);
            Serve(Bind(BootPort), (data, from) => { string r = BootCommand(Encoding.ASCII.GetString(data)); return r == null ? null : Encoding.ASCII.GetBytes(r); }, false);
            if (serial != null)
                new Thread(() => SerialLoop(serial)) { IsBackground = true }.Start();
        }

        void Serve(UdpClient u, Func<byte[], IPEndPoint, byte[]> handler, bool binaryInfo)
        {
            new Thread(() =>
            {
                while (true)
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] data = u.Receive(ref from);
                    byte[] reply = null;
                    lock (this)
                    {
                        string text = Encoding.ASCII.GetString(data);
                        try
                        {
                            if (binaryInfo && text.StartsWith("DALI_INFO="))
                                reply = Info();
                            else if (binaryInfo && text.StartsWith("DALI_SCEN="))
                                reply = Scenes();
                            else
                                reply = handler(data, from);
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine("request not understood: " + e.Message);
                        }
                    }
                    if (reply != null)
                        u.Send(reply, reply.Length, from);
                }
            }) { IsBackground = true }.Start();
        }

        void SerialLoop(string path)
        {
            using (FileStream port = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
            {
                byte[] buffer = new byte[64];
                int n;
                while ((n = port.Read(buffer, 0, buffer.Length)) > 0)
                {
                    string reply;
                    lock (this) reply = Frame(buffer.Take(n).ToArray());
                    byte[] r = Encoding.ASCII.GetBytes(reply + "\n");
                    port.Write(r, 0, r.Length);
                    port.Flush();
                }
            }
        }

        void Inject(string line)
        {
            if (line == "") return;
            lock (this)
                Monitor(line.StartsWith("EVT=") ? line : "EVT=" + Convert.ToUInt32(line, 16).ToString("X8"));
        }

        void Monitor(string text)
        {
            if (monitor == null) return;
            byte[] b = Encoding.ASCII.GetBytes(text);
            consoleSocket.Send(b, b.Length, monitor);
        }

        //--------------------------------------------------------------- device port: text
        string TextCommand(string text, IPEndPoint from)
        {
            text = text.TrimEnd('\r', '\n', '\0');
            if (text.Contains("EADSTATUS"))
                return Status();
            if (text.Contains("O_TO_BOOT")) { boot = true; return "BOOT MODE"; }
            if (text.StartsWith("F_SCAN1") || text.StartsWith("F_SCAN2") || text.StartsWith("F_STOP") || text.StartsWith("F_SCANA"))
            {
                mode = text;
                return "MODE=" + mode;
            }
            if (text.StartsWith("F_POLLON")) { polling = "ON"; return "POLLING ON"; }
            if (text.StartsWith("F_POLLOFF")) { polling = "OFF"; return "POLLING OFF"; }
            if (text.StartsWith("F_CONNEC"))
            {
                monitor = new IPEndPoint(from.Address, ConsolePort);
                return "CONNECTED " + monitor;
            }
            if (text.StartsWith("F_DISCON")) { monitor = null; return "DISCONNECTED"; }
            if (text.StartsWith("F_FULL_1_SEARCH")) return Search(gears.Cast<Unit>().ToList(), true);
            if (text.StartsWith("F_PARZ_1_SEARCH")) return Search(gears.Cast<Unit>().ToList(), false);
            if (text.StartsWith("F_FULL_2_SEARCH")) return Search(sensors.Cast<Unit>().ToList(), true);
            if (text.StartsWith("F_PARZ_2_SEARCH")) return Search(sensors.Cast<Unit>().ToList(), false);
            if (text.StartsWith("F_TEST_SEARCH"))
                return DateTime.Now < searchEnd ? "SEARCHING" : "SEARCH ENDED " + searchFound + " FOUND";
            if (text.StartsWith("S_BAL_") && text.Length >= 11)
            {
                Gear g = GearAt(int.Parse(text.Substring(6, 2)));
                if (g == null) return "NO BALLAST";
                g.level = byte.Parse(text.Substring(9));
                return text + " OK";
            }
            if (text.StartsWith("I_BAL_") && text.Length >= 8)
            {
                Gear g = GearAt(int.Parse(text.Substring(6, 2)));
                return g == null ? "NO BALLAST" : text.Substring(0, 9) + g.level.ToString("D2");
            }
            if (text == "X")
                return "MAC=" + mac + " IP=" + boardIp;
            if (text.StartsWith("B") && text.Substring(1) == mac)
                return "FLASH " + mac + " OK";
            if (text.StartsWith("W"))
            {
                string[] p = text.Substring(1).Split('\\');
                if (p[0] != mac || p.Length < 5) return null;
                boardIp = p[2]; mask = p[3]; gateway = p[4];
                return "WRITE " + mac + " OK";
            }
            return null;
        }

        string Status()
        {
            return "MODE=" + mode + " POLLING=" + polling + " IP=" + boardIp + " MASK=" + mask + " GATEWAY=" + gateway +
                " MAC=" + mac + " FIRMWARE SIZE=" + programmedSize + " SUM=" + programmedSum +
                " WEB BYTES=" + flash.Keys.Count(k => k >= 0x0C0000) + " SUM=" + flash.Where(p => p.Key >= 0x0C0000).Sum(p => p.Value);
        }

        // Full: every unit renumbered from 0; partial: units without an address get the free ones.
        string Search(List<Unit> units, bool full)
        {
            if (full)
                foreach (Unit u in units) u.address = -1;
            searchFound = 0;
            foreach (Unit u in units.Where(u => u.address < 0).ToList())
            {
                u.address = Enumerable.Range(0, 64).First(n => !units.Any(o => o.address == n));
                searchFound++;
            }
            searchEnd = DateTime.Now.AddSeconds(1);
            return "SEARCHING";
        }

        Gear GearAt(int a) { return gears.FirstOrDefault(g => g.address == a && a >= 0); }
        Sensor SensorAt(int a) { return sensors.FirstOrDefault(s => s.address == a && a >= 0); }

        byte[] Info()
        {
            byte[] r = new byte[1024];
            foreach (Gear g in gears.Where(g => g.address >= 0))
            {
                int o = 8 * g.address;
                r[o] = GearStatus(g); r[o + 1] = g.level; r[o + 3] = (byte)(g.type | g.version << 4);
                r[o + 4] = g.min; r[o + 5] = g.max; r[o + 6] = (byte)g.groups; r[o + 7] = (byte)(g.groups >> 8);
            }
            foreach (Sensor s in sensors.Where(s => s.address >= 0))
            {
                int o = 8 * (s.address + 64);
                r[o] = 0x01; r[o + 1] = (byte)s.instances.Count; r[o + 2] = (byte)(s.version << 4);
                for (int i = 0; i < 4; i++) r[o + 4 + i] = (byte)(s.groups >> (8 * i));
            }
            return r;
        }

        byte[] Scenes()
        {
            byte[] r = Enumerable.Repeat((byte)255, 1024).ToArray();
            foreach (Gear g in gears.Where(g => g.address >= 0))
                Array.Copy(g.scenes, 0, r, 16 * g.address, 16);
            return r;
        }

        static byte GearStatus(Gear g)
        {
            return (byte)((g.level > 0 ? 0x04 : 0) | (g.address < 0 ? 0x40 : 0));
        }

        //--------------------------------------------------------------- console port: frames
        string Frame(byte[] f)
        {
            int? answer = null;
            if (f.Length == 1 && f[0] == 170)
                return "NULL DATA";
            if (f.Length == 13 && !(f[0] == 0 && f[1] == 16))
                return ChangeIp(f);
            if (f.Length == 11 && f[1] == 16)
            {
                byte a = f[8], c = f[9];
                if (a >= 0xD0 && a <= 0xDF) answer = Special(a, c);
                else if (a >= 128) answer = Dali1Target(a - 128, c, true);
                else answer = Dali1Target(a, c, false);
            }
            else if (f.Length == 11 && f[1] == 32)
                answer = Dali2(f[8], f[10], f[9]);
            else if (f.Length == 13 && f[1] == 16 && f[6] == 6)
                answer = Special(f[8], f[9]);
            else if (f.Length == 7 && f[0] == 3 && Xor(f, 6) == f[6])
                answer = Dali1Byte(f[4], f[5]);
            else if (f.Length == 5 && f[0] == 0x83 && Xor(f, 4) == f[4])
                answer = Dali1Byte(f[2], f[3]);
            else if (f.Length == 5 && f[0] == 0x84 && Xor(f, 4) == f[4])
                answer = Dali2(f[1], f[2], f[3]);
            else
                return "FRAME NOT RECOGNISED";
            if (answer == null)
                return "ANSWER NOT RECEIVED";
            Monitor("ANS=" + answer.Value.ToString("X8"));
            return "ANSWER=" + answer.Value.ToString("X2");
        }

        static byte Xor(byte[] f, int n)
        {
            byte x = 0;
            for (int i = 0; i < n; i++) x ^= f[i];
            return x;
        }

        string ChangeIp(byte[] f)
        {
            if (Xor(f, 12) != f[12]) return "CHGIP XOR ERROR";
            boardIp = string.Join(".", f.Take(4)); mask = string.Join(".", f.Skip(4).Take(4)); gateway = string.Join(".", f.Skip(8).Take(4));
            return "CHGIP OK " + boardIp;
        }

        // DALI-1 address byte: 0AAAAAAS short address, 100GGGGS group, 1111111S broadcast,
        // S = 1 command, 0 level; odd 0xA1..0xCB and the coded 0xD0..0xDF are special commands.
        int? Dali1Byte(byte b, byte c)
        {
            if (b >= 0xD0 && b <= 0xDF) return Special(b, c);
            if (b >= 0xA0 && b < 0xFE) return (b & 1) == 1 ? Special(b, c) : null;
            int target = b >= 0xFE ? 127 : b >= 0x80 ? 64 + ((b >> 1) & 0x0F) : b >> 1;
            return Dali1Target(target, c, (b & 1) == 1);
        }

        int? Special(byte s, byte data)
        {
            int code = s >= 0xD0 ? ((s & 0x7F) << 1) | 1 : s;
            Monitor("CMD=0000" + code.ToString("X2") + data.ToString("X2"));
            if (code == 0xA3) dtr0 = data;
            else if (code == 0xC3) dtr1 = data;
            else if (code == 0xC5) dtr2 = data;
            return null;
        }

        IEnumerable<Gear> Targets(int target)
        {
            if (target == 127) return gears.Where(g => g.address >= 0).ToList();
            if (target >= 64) return gears.Where(g => g.address >= 0 && (g.groups & (1 << (target - 64))) != 0).ToList();
            return gears.Where(g => g.address == target).ToList();
        }

        int? Dali1Target(int target, byte c, bool command)
        {
            int addressByte = target == 127 ? 0xFE : target >= 64 ? 0x80 | ((target - 64) << 1) : target << 1;
            Monitor("CMD=0000" + (addressByte | (command ? 1 : 0)).ToString("X2") + c.ToString("X2"));
            int? answer = null;
            foreach (Gear g in Targets(target))
            {
                int? a = command ? Dali1Command(g, c) : Level(g, c);
                if (answer == null) answer = a;
            }
            return answer;
        }

        static int? Level(Gear g, byte value)
        {
            if (value != 255)
                g.level = value == 0 ? (byte)0 : Math.Min(Math.Max(value, g.min), g.max);
            return null;
        }

        int? Dali1Command(Gear g, byte c)
        {
            switch (c)
            {
                case 0x00: g.level = 0; return null;
                case 0x05: g.level = g.max; return null;
                case 0x06: g.level = g.min; return null;
                case 0x21: dtr0 = g.level; return null;
                case 0x2A: g.max = dtr0; return null;
                case 0x2B: g.min = dtr0; return null;
                case 0x2C: g.fail = dtr0; return null;
                case 0x2D: g.powerOn = dtr0; return null;
                case 0x2E: g.fadeTime = (byte)(dtr0 & 0x0F); return null;
                case 0x2F: g.fadeRate = (byte)(dtr0 & 0x0F); return null;
                case 0x80:
                    if (dtr0 == 255) g.address = -1;
                    else if ((dtr0 & 1) == 1 && GearAt(dtr0 >> 1) == null) g.address = dtr0 >> 1;
                    return null;
                case 0x90: return GearStatus(g);
                case 0x98: return dtr0;
                case 0x99: return g.type;
                case 0xA0: return g.level;
                case 0xA1: return g.max;
                case 0xA2: return g.min;
                case 0xA3: return g.powerOn;
                case 0xA4: return g.fail;
                case 0xA5: return g.fadeTime << 4 | g.fadeRate;
                case 0xC0: return g.groups & 0xFF;
                case 0xC1: return g.groups >> 8;
            }
            int n = c & 0x0F;
            switch (c & 0xF0)
            {
                case 0x10: if (g.scenes[n] != 255) g.level = g.scenes[n]; return null;
                case 0x40: g.scenes[n] = dtr0; return null;
                case 0x50: g.scenes[n] = 255; return null;
                case 0x60: g.groups |= (ushort)(1 << n); return null;
                case 0x70: g.groups &= (ushort)~(1 << n); return null;
                case 0xB0: return g.scenes[n] == 255 ? (int?)null : g.scenes[n];
            }
            return null;
        }

        // DALI-2 (IEC 62386-103): address 96 or 193 with instance 0x30..0x32 writes DTR0..DTR2.
        int? Dali2(byte a, byte instance, byte opcode)
        {
            Monitor("CMD=00" + a.ToString("X2") + instance.ToString("X2") + opcode.ToString("X2"));
            if (a == 96 || a == 193)
            {
                if (instance == 0x30) dtr0 = opcode;
                else if (instance == 0x31) dtr1 = opcode;
                else if (instance == 0x32) dtr2 = opcode;
                return null;
            }
            int? answer = null;
            foreach (Sensor s in a == 127 ? sensors.Where(x => x.address >= 0).ToList() : a >= 64 ? sensors.Where(x => x.address >= 0 && (x.groups & (1u << (a - 64))) != 0).ToList() : sensors.Where(x => x.address == a).ToList())
            {
                int? r = instance == 0xFE ? SensorCommand(s, opcode) : s.instances.Count > instance ? InstanceCommand(s.instances[instance], opcode) : null;
                if (answer == null) answer = r;
            }
            return answer;
        }

        int? SensorCommand(Sensor s, byte opcode)
        {
            uint mask16 = (uint)(dtr2 << 8 | dtr1);
            switch (opcode)
            {
                case 0x14:
                    if (dtr0 == 255) s.address = -1;
                    else if (dtr0 < 64 && SensorAt(dtr0) == null) s.address = dtr0;
                    return null;
                case 0x19: s.groups |= mask16; return null;
                case 0x1A: s.groups |= mask16 << 16; return null;
                case 0x1B: s.groups &= ~mask16; return null;
                case 0x1C: s.groups &= ~(mask16 << 16); return null;
                case 0x30: return 0x00;
                case 0x34: return s.version << 4;
                case 0x35: return s.instances.Count;
                case 0x36: return dtr0;
                case 0x41: case 0x42: case 0x43: case 0x44:
                    return (int)(s.groups >> (8 * (opcode - 0x41))) & 0xFF;
            }
            return null;
        }

        int? InstanceCommand(Instance i, byte opcode)
        {
            switch (opcode)
            {
                case 0x62: i.enabled = true; return null;
                case 0x63: i.enabled = false; return null;
                case 0x64: i.primary = dtr0; return null;
                case 0x65: i.group1 = dtr0; return null;
                case 0x66: i.group2 = dtr0; return null;
                case 0x67: i.scheme = dtr0; return null;
                case 0x80: return i.type;
                case 0x86: return i.enabled ? 0xFF : 0x00;
                case 0x88: return i.primary;
                case 0x89: return i.group1;
                case 0x8A: return i.group2;
                case 0x8B: return i.scheme;
            }
            if (opcode <= 0x03 || (opcode >= 0x21 && opcode <= 0x23) || (opcode >= 0x30 && opcode <= 0x33))
                i.parameters[opcode] = dtr0;
            return null;
        }

        //--------------------------------------------------------------- boot port
        // Blocks: intext(2) address(6) code(2) count(4) data(2*count) XOR(2), all hex.
        string BootCommand(string text)
        {
            text = text.TrimEnd('\r', '\n');
            if (!boot) return null;
            if (text == "000000005000") return "BOOT VERSION 1.0";
            if (text == "000000004100") { boot = false; return "APPLICATION"; }
            if (text.Length < 16) return "COMMAND ERROR";
            int address = Convert.ToInt32(text.Substring(2, 6), 16);
            int count = Convert.ToInt32(text.Substring(10, 4), 16);
            if (text.Length != 16 + 2 * count) return "LENGTH ERROR";
            byte[] data = Enumerable.Range(0, count).Select(k => Convert.ToByte(text.Substring(14 + 2 * k, 2), 16)).ToArray();
            if (address == 0x078100)
            {
                int start = BitConverter.ToInt32(data, 0), end = BitConverter.ToInt32(data, 4);
                programmedSize = end - start;
                programmedSum = Enumerable.Range(start, end - start).Sum(k => flash.ContainsKey(k) ? flash[k] : 0);
                return BitConverter.ToInt32(data, 8) == programmedSum ? "O.K." : "SUM ERROR";
            }
            if (Xor(data, count) != Convert.ToByte(text.Substring(14 + 2 * count, 2), 16)) return "CHECKSUM ERROR";
            for (int k = 0; k < count; k++) flash[address + k] = data[k];
            return "O.K.";
        }
    }
}
