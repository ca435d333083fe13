// Stand-in for WinUsbDevice, the program's WinUSB access (bulk pipes of winusb.dll) to the controller network.
// No USB here: a plain in-memory network - the CalteVia master and slaves ID1-ID8 - that keeps the program
// written to it (every other "0W…" command, answered with its echo), reports all inputs off (IN, TP, Ether,
// multi-select states, timers and counters 0), RUN as last set (0WR) and outputs/flags as last forced
// (0WO/0Wo), and answers each command in the format CtrlUsbDevice and its callers parse.
// Replies start with the command's echo and carry no "\r\n"; T below is FF (master) or 01-08 (ID).
//   0RG          "0RG" + 4 chars: char 3+i/4 bit i%4 = controller i present (0 = master) + alarm "0" + "0000"
//   0RV+T        echo + version x100, 4 digits
//   0RR          "0RR" + 17 x (RUN "0"/"1" + status X2): slot 0 master, slot 1+n ID n
//   0WR+T+0/1    stop/RUN
// the write commands MainWindow sends (0WD/0WM/0WH/0Wb master, 0Wd/0WU/0WH/0Wb+ID slave, 0WP+T parameters,
// 0WEFF Ether settings, 0WN+T memos, 0WG end) are kept in Written, in order.
// the monitor reads (0RF, 0Rl, 0Ri, 0Rz/0RZ, 0RC/K/J/Q, 0RE/o/p/q, 0RP) are laid out at each case below.
using System;
using System.Collections.Generic;
using System.Text;

namespace QuadeTec
{
    public class WinUsbDevice
    {
        // version x100 of the master (0) and of ID1-ID8 (1-8); 0 = not connected
        public int[] Version = { 200, 400, 400, 400, 400, 400, 400, 400, 400 };
        public bool[] Run = new bool[9];
        public bool[][] Out = new bool[9][];
        public bool[][] Flag = new bool[9][];
        public List<string> Written = new List<string>();
        private readonly Queue<byte[]> replies = new Queue<byte[]>();
        private bool opened;

        public WinUsbDevice()
        {
            for (int c = 0; c < 9; c++)
            {
                Out[c] = new bool[16];
                Flag[c] = new bool[256];
            }
        }

        public bool GetDeviceHandle(string devicePathName)
        {
            opened = devicePathName != "";
            return opened;
        }

        public bool InitializeDevice(uint pipeTimeout)
        {
            return opened;
        }

        public void CloseDeviceHandle()
        {
            opened = false;
            replies.Clear();
        }

        public bool SendViaBulkTransfer(byte[] buffer, uint bytesToWrite)
        {
            if (!opened)
                return false;
            replies.Clear();
            Answer(Encoding.ASCII.GetString(buffer, 0, (int)bytesToWrite).TrimEnd('\r', '\n'));
            return true;
        }

        // false when nothing waits: the pipe times out
        public bool ReadViaBulkTransfer(byte[] buffer, uint bytesToRead, out uint bytesRead)
        {
            bytesRead = 0;
            if (!opened || replies.Count == 0)
                return false;
            byte[] reply = replies.Dequeue();
            bytesRead = (uint)Math.Min(reply.Length, bytesToRead);
            Array.Copy(reply, buffer, bytesRead);
            return true;
        }

        private void Answer(string cmd)
        {
            string op = cmd.Length < 3 ? cmd : cmd.Substring(0, 3);
            switch (op)
            {
                case "0RG":
                    bool[] present = new bool[16];
                    for (int i = 0; i < 9; i++)
                        present[i] = Version[i] > 0;
                    string net = "";
                    for (int n = 0; n < 4; n++)
                        net += Bits(present, n * 4, 4).ToString("X1");
                    Reply("0RG" + net + "0" + "0000");
                    break;
                case "0RV":
                    Reply(cmd + Version[Target(cmd)].ToString("D4"));
                    break;
                case "0RR":
                    string run = "0RR";
                    for (int s = 0; s < 17; s++)
                        run += (s == 0 ? Run[0] : s >= 2 && s <= 9 && Run[s - 1]) ? "100" : "000";
                    Reply(run);
                    break;
                case "0RF": // master below Ver2.00: IN X2, OUT X2, old multi ON X4, OFF X4, FLAG 1-48
                    Reply("0RF00" + Bits(Out[0], 0, 2).ToString("X2") + "00000000" + Hex(Flag[0], 48));
                    break;
                case "0Rl":
                    int c = Target(cmd);
                    if (c == 0) // master: IN1-2/OUT1-2 nibble, old multi ON X4, OFF X4, new multi X16, FLAG 1-128
                    {
                        Reply(cmd + (Bits(Out[0], 0, 2) << 2).ToString("X1") + new string('0', 24) + Hex(Flag[0], 128));
                    }
                    else // slave, bytes: [1] 運転準備 (0 = on), [2-3] IN, [4-5] OUT, [6-9] old multi, [10-17] new multi, [18-49] FLAG
                    {
                        byte[] data = new byte[50];
                        data[1] = 1;
                        data[4] = (byte)Bits(Out[c], 8, 8);
                        data[5] = (byte)Bits(Out[c], 0, 8);
                        for (int m = 0; m < 32; m++)
                            data[49 - m] = (byte)Bits(Flag[c], m * 8, 8);
                        Reply(cmd, data);
                    }
                    break;
                case "0Ri": // slaves 2k-1, 2k: per slave echo, IN X4, OUT X4, FLAG 1-48, "0", 運転準備; then 8 old multi bytes
                    int k = Convert.ToInt32(cmd.Substring(3, 1), 16);
                    string text = "";
                    for (int id = 2 * k - 1; id <= 2 * k; id++)
                        text += cmd + "0000" + Hex(Out[id], 16) + Hex(Flag[id], 48) + "00";
                    Reply(text, new byte[8]);
                    break;
                case "0Rz": // TP X32, Ether X16
                    Reply(cmd + new string('0', 48));
                    break;
                case "0RZ": // TP X32, Ether X2
                    Reply(cmd + new string('0', 34));
                    break;
                case "0RP": // IP X8, subnet X8, port X4, address set "1": as last written by 0WEFF (IP, subnet, gateway X8, port X4 …)
                    string ether = Written.FindLast(w => w.StartsWith("0WEFF", StringComparison.Ordinal));
                    Reply(cmd + (ether == null ? new string('0', 20) : ether.Substring(5, 16) + ether.Substring(29, 4)) + "1");
                    break;
                case "0RC":
                case "0RK":
                case "0RJ":
                case "0RQ": // 16-bit values: master block 0 = FLAG 49-64 + OUT1-2, slave block 4 = 運転準備, else 16 entries
                    int digit = cmd[5] - '0';
                    Reply(cmd, new byte[2 * (Target(cmd) == 0 ? (digit == 0 ? 18 : 16) : (digit == 4 ? 1 : 16))]);
                    break;
                case "0RE":
                case "0Ro":
                case "0Rp":
                case "0Rq": // pages 0..last: echo head + page + 28 16-bit values
                    for (int page = 0; page <= Convert.ToInt32(cmd.Substring(5, 1), 16); page++)
                        Reply(cmd.Substring(0, 5) + page.ToString("X1"), new byte[56]);
                    break;
                case "0WR":
                    Run[Target(cmd)] = cmd[5] == '1';
                    Reply(cmd);
                    break;
                case "0WO":
                case "0Wo":
                    (cmd[5] == 'O' ? Out : Flag)[Target(cmd)][Convert.ToInt32(cmd.Substring(6, 2), 16)] = cmd[8] == '1';
                    Reply(cmd);
                    break;
                default:
                    if (op.StartsWith("0W", StringComparison.Ordinal))
                    {
                        Written.Add(cmd);
                        Reply(cmd);
                    }
                    else
                    {
                        Reply("NG" + cmd);
                    }
                    break;
            }
        }

        private void Reply(string text, byte[] data = null)
        {
            List<byte> packet = new List<byte>(Encoding.ASCII.GetBytes(text));
            if (data != null)
                packet.AddRange(data);
            replies.Enqueue(packet.ToArray());
        }

        private static int Target(string cmd)
        {
            return cmd.Substring(3, 2) == "FF" ? 0 : Convert.ToInt32(cmd.Substring(3, 2), 16);
        }

        private static int Bits(bool[] bits, int from, int count)
        {
            int v = 0;
            for (int i = 0; i < count; i++)
                if (bits[from + i])
                    v |= 1 << i;
            return v;
        }

        // hex text of bits 0..count-1, the last character holding bits 0-3
        private static string Hex(bool[] bits, int count)
        {
            string s = "";
            for (int n = count / 4 - 1; n >= 0; n--)
                s += Bits(bits, n * 4, 4).ToString("X1");
            return s;
        }
    }
}
