/*
 * Encrypts a string with DES under a fixed key and IV, so equal inputs always give equal output
 * and a stored value can be matched by encrypting the input again.
 */
namespace StringAddPassWord
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    public class AddPassWord
    {
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("solrevel");
        private static readonly byte[] IV = Encoding.ASCII.GetBytes("hmcusers");

        public string EncryptString(string str)
        {
            byte[] data = Encoding.UTF8.GetBytes(str);
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (ICryptoTransform transform = des.CreateEncryptor(Key, IV))
            {
                // The UTF-8 bytes are padded to whole 8-byte blocks and returned as dash-separated
                // hex pairs, so a 5-byte input gives one block, "XX-XX-XX-XX-XX-XX-XX-XX".
                return BitConverter.ToString(transform.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
