using System;
using System.Text;

namespace FlowStudio
{
    public static class CryptHelper
    {
        // MD5 digest of the utf-8 text, as 32 lowercase hex digits
        public static string MD5(string str)
        {
            byte[] hash = System.Security.Cryptography.MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(str));
            return BitConverter.ToString(hash).Replace("-", "").ToLower();
        }
    }
}
