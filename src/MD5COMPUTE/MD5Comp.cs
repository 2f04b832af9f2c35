using System;
using System.Security.Cryptography;
using System.Text;

namespace MD5COMPUTE
{
    public class MD5Comp
    {
        /// <summary>
        /// Compares the MD5 of Data with the expected one (32 hex digits, case ignored).
        /// </summary>
        /// <returns>true when the two differ (check failed), false when they match</returns>
        public bool Compare(byte[] Data, string MD5)
        {
            StringBuilder Hex = new StringBuilder();
            using (System.Security.Cryptography.MD5 Hasher = System.Security.Cryptography.MD5.Create())
            {
                foreach (byte b in Hasher.ComputeHash(Data))
                    Hex.Append(b.ToString("x2"));
            }
            return !string.Equals(Hex.ToString(), MD5, StringComparison.OrdinalIgnoreCase);
        }
    }
}
