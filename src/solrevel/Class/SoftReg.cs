/*
 * Ties a licence to the machine. A hardware id taken from the network adapters is hashed into a
 * 12-digit machine number. A registration code is valid when it equals the first ten MD5 bytes of
 * that number plus a fixed suffix. The hardware id and the code are saved as two length-prefixed
 * strings in a .bin file in the system directory and read back in the same order.
 */
namespace solrevel
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net.NetworkInformation;
    using System.Security.Cryptography;
    using System.Text;

    public class SoftReg
    {
        public string RegFileName;

        private string RegFile
        {
            get { return Environment.SystemDirectory + "\\" + this.RegFileName + ".bin"; }
        }

        //机器标识：第一块网卡的物理地址（Mono 下 WMI 不可用）
        public string GetHardId()
        {
            // Picks the lowest sorted MAC string among non-loopback adapters, ignoring empty and
            // all-zero ones, so the result does not depend on enumeration order. When there is
            // none, it falls back to the machine name.
            string mac = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString())
                .Where(m => m.Length > 0 && m.Trim('0').Length > 0)
                .OrderBy(m => m).FirstOrDefault();
            return mac ?? Environment.MachineName;
        }

        public string GetHardNumberId()
        {
            return NumberId(this.GetHardId());
        }

        public string ReadHardNumberId()
        {
            return NumberId(this.ReadRegInfo()[0]);
        }

        public void WriteRegInfo(string hardId, string regCode)
        {
            using (BinaryWriter writer = new BinaryWriter(File.Create(this.RegFile)))
            {
                writer.Write(hardId);
                writer.Write(regCode);
            }
        }

        public bool RegOKBool()
        {
            // Checks the stored code against the current machine's number, not the stored hardware
            // id, so a file copied to another machine fails.
            return this.RightRegCode(this.ReadRegInfo()[1]);
        }

        public bool RightRegCode(string regCode)
        {
            // The expected code is ten uppercase hex pairs joined by dashes, 29 characters in all.
            // The input is trimmed and uppercased before comparison.
            return regCode.Trim().ToUpper() == BitConverter.ToString(Hash(this.GetHardNumberId() + "zaltaren"), 0, 10);
        }

        private string[] ReadRegInfo()
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(this.RegFile)))
            {
                // Throws if the registration file is missing or holds fewer than two strings.
                return new string[] { reader.ReadString(), reader.ReadString() };
            }
        }

        private static string NumberId(string hardId)
        {
            // Takes the first eight MD5 bytes as an unsigned 64-bit value, reduces it modulo 10^12
            // and zero-pads it, so 42 becomes 000000000042.
            return (BitConverter.ToUInt64(Hash(hardId), 0) % 1000000000000UL).ToString("D12");
        }

        private static byte[] Hash(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return md5.ComputeHash(Encoding.UTF8.GetBytes(text));
            }
        }
    }
}
