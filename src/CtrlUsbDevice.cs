using System;
using System.Collections.Generic;
using System.Text;

namespace QuadeTec
{
    /// <summary>
    /// USB link to the controller network: sends one ASCII command ("0R…" read, "0W…" write, ending "\r\n")
    /// and takes the reply packet(s). Every reply starts with the echo of the command (first 3 characters
    /// at least); a reply that doesn't is the controller's error answer and is handed back as text.
    /// </summary>
    public class CtrlUsbDevice
    {
        public WinUsbDevice myWinUsbDevice = new WinUsbDevice();
        public DeviceManagement myDeviceManagement = new DeviceManagement();

        // Device interface GUID of the controller's WinUSB driver
        private static readonly Guid ctrlDeviceGuid = new Guid("b94e4f71-53fe-4f74-b4a1-8eb2a62a4e2d");

        // 0Ri: one block of 26 characters per slave of the pair
        private const int D_0RI_TEXT_LENGTH = 26 * 2;
        // 0RE/0Ro/0Rp/0Rq: values per reply page
        private const int D_0RE_PAGE_NUM = 28;

        /// <summary>Opens the controller's USB device.</summary>
        public bool Ready_USB(IntPtr hwnd)
        {
            string devicePathName = "";
            if (!myDeviceManagement.FindDeviceFromGuid(ctrlDeviceGuid, ref devicePathName))
            {
                return false;
            }
            if (!myWinUsbDevice.GetDeviceHandle(devicePathName))
            {
                return false;
            }
            if (!myWinUsbDevice.InitializeDevice((uint)Common.D_USB_TIME_OUT))
            {
                myWinUsbDevice.CloseDeviceHandle();
                return false;
            }
            return true;
        }

        public void CloseDeviceHandle()
        {
            myWinUsbDevice.CloseDeviceHandle();
        }

        /// <summary>Sends a command; rcvData is the reply packet as text (NUL padded to length).</summary>
        public bool StartSend_USB(string sendData, int length, out string rcvData)
        {
            byte[] rcv;
            int nRead;
            return Send(sendData, length, out rcvData, out rcv, out nRead);
        }

        /// <summary>0Rl+ID (slave): binary reply, rcvData_N = the bytes after the echo "0Rl"+ID.</summary>
        public bool StartSend_USB_0Rl_N(string sendData, int length, out string rcvData, out byte[] rcvData_N)
        {
            byte[] rcv;
            int nRead;
            bool bRet = Send(sendData, length, out rcvData, out rcv, out nRead);
            rcvData_N = Tail(rcv, EchoLength(sendData));
            return bRet;
        }

        /// <summary>0Ri+pair: rcvData = 2 text blocks of 26 characters, rcvData_N = the binary bytes after them.</summary>
        public bool StartSend_USB_0Ri(string sendData, int length, out string rcvData, out byte[] rcvData_N)
        {
            byte[] rcv;
            int nRead;
            bool bRet = Send(sendData, length, out rcvData, out rcv, out nRead);
            if (rcvData.Length > D_0RI_TEXT_LENGTH)
            {
                rcvData = rcvData.Substring(0, D_0RI_TEXT_LENGTH);
            }
            rcvData_N = Tail(rcv, D_0RI_TEXT_LENGTH);
            return bRet;
        }

        /// <summary>0RC/0RK/0RJ/0RQ (timer/counter block): after the echo, one 16-bit value (high byte first) per entry.</summary>
        public bool StartSend_0RC_USB(string sendData, int length, out List<int> rcvData)
        {
            rcvData = new List<int>();
            string szRcv;
            byte[] rcv;
            int nRead;
            if (!Send(sendData, length, out szRcv, out rcv, out nRead))
            {
                return false;
            }
            for (int i = EchoLength(sendData); i + 1 < nRead; i += 2)
            {
                rcvData.Add((rcv[i] << 8) | rcv[i + 1]);
            }
            return true;
        }

        /// <summary>
        /// 0RE/0Ro/0Rp/0Rq + (FF|ID) + last page + mask: the controller answers pages 0..nPage, each
        /// echo head + page digit + 28 16-bit values (high byte first) in mask order; values come back as decimal text.
        /// </summary>
        public bool StartSend_0RE_USB(string sendData, int length, out List<List<string>> rcvData, int nSlaveNum, int nPage)
        {
            rcvData = new List<List<string>>();
            string szHead = sendData.Substring(0, 3) + (nSlaveNum == 0 ? "FF" : nSlaveNum.ToString("X2"));
            if (!Write(sendData))
            {
                return false;
            }
            for (int page = 0; page <= nPage; page++)
            {
                byte[] rcv = new byte[length];
                int nRead = Read(rcv);
                int nTop = szHead.Length + 1;
                if (nRead < nTop + D_0RE_PAGE_NUM * 2 || Encoding.ASCII.GetString(rcv, 0, nTop) != szHead + page.ToString("X1"))
                {
                    return false;
                }
                List<string> values = new List<string>();
                for (int i = 0; i < D_0RE_PAGE_NUM; i++)
                {
                    values.Add(((rcv[nTop + i * 2] << 8) | rcv[nTop + i * 2 + 1]).ToString());
                }
                rcvData.Add(values);
            }
            return true;
        }

        /// <summary>
        /// Forced output while stopped: (0WO below Ver4.00 network, else 0Wo) + (FF master | ID) + O/F (OUT/FLAG)
        /// + index(X2) + on/off(X1).
        /// </summary>
        public bool Send_ForcedOutput(UC_MonitorLump.IO_Type type, int index, int onOff, int id, bool underV400)
        {
            string szTarget;
            string szKind;
            switch (type)
            {
                case UC_MonitorLump.IO_Type.Out_G: szTarget = "FF"; szKind = "O"; break;
                case UC_MonitorLump.IO_Type.Flag_G: szTarget = "FF"; szKind = "F"; break;
                case UC_MonitorLump.IO_Type.Out_N: szTarget = (id + 1).ToString("X2"); szKind = "O"; break;
                case UC_MonitorLump.IO_Type.Flag_N: szTarget = (id + 1).ToString("X2"); szKind = "F"; break;
                default: return false;
            }
            string rcvData;
            return StartSend_USB((underV400 ? "0WO" : "0Wo") + szTarget + szKind + index.ToString("X2") + onOff.ToString("X1") + "\r\n",
                Common.D_SEND_LENGTH, out rcvData);
        }

        private bool Send(string sendData, int length, out string rcvData, out byte[] rcv, out int nRead)
        {
            rcv = new byte[length];
            nRead = Write(sendData) ? Read(rcv) : 0;
            rcvData = nRead > 0 ? Encoding.ASCII.GetString(rcv) : "";
            return nRead > 0 && rcvData.StartsWith(sendData.Substring(0, 3), StringComparison.Ordinal);
        }

        private bool Write(string sendData)
        {
            byte[] snd = Encoding.ASCII.GetBytes(sendData);
            return myWinUsbDevice.SendViaBulkTransfer(snd, (uint)snd.Length);
        }

        private int Read(byte[] rcv)
        {
            uint bytesRead;
            if (!myWinUsbDevice.ReadViaBulkTransfer(rcv, (uint)rcv.Length, out bytesRead))
            {
                return 0;
            }
            return (int)bytesRead;
        }

        // length of the command without "\r\n" = length of its echo
        private static int EchoLength(string sendData)
        {
            return sendData.TrimEnd('\r', '\n').Length;
        }

        private static byte[] Tail(byte[] rcv, int start)
        {
            byte[] tail = new byte[Math.Max(rcv.Length - start, 0)];
            Array.Copy(rcv, Math.Min(start, rcv.Length), tail, 0, tail.Length);
            return tail;
        }
    }
}
