// Stand-in for QuadeTec.DeviceManagement, the program's search (SetupDi… on Windows) for the USB device
// interface of the controller. The controller network here is the in-memory one in WinUsbDevice.cs, which is
// always attached: it is found under a fixed path.
using System;

namespace QuadeTec
{
    public class DeviceManagement
    {
        public bool FindDeviceFromGuid(Guid myGuid, ref string devicePathName)
        {
            devicePathName = @"\\?\stand-in#" + myGuid.ToString("B");
            return true;
        }
    }
}
