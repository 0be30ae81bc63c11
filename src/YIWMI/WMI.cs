using System;
using System.Management;

namespace YIWMI
{
    class WMI
    {
        // Volume serial number of the system drive, eight hex digits; false where WMI can't give it
        public bool OnExtracVolumeNum(out string sVolumeSerialNo)
        {
            sVolumeSerialNo = "";
            try
            {
                string sDrive = Environment.GetEnvironmentVariable("SystemDrive");
                using (ManagementObject pDisk = new ManagementObject("win32_logicaldisk.deviceid=\"" + sDrive + "\""))
                {
                    pDisk.Get();
                    sVolumeSerialNo = pDisk["VolumeSerialNumber"].ToString();
                }
            }
            catch (Exception)
            {
                return false;
            }
            return sVolumeSerialNo.Length == 8;
        }
    }
}
