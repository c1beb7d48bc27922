/*
 * Hashes a string with MD5 and returns the 16-byte digest as 32 lowercase hex characters.
 * Encoding.Default depends on the platform, so non-ASCII input can hash differently on different
 * systems.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace JalleMex
{
    public class galvenia_MD5
    {
        public galvenia_MD5()
        {
        }

        public static string MD5(string encryptString)
        {
            byte[] encryptStringBytes = System.Text.Encoding.Default.GetBytes(encryptString);

            MD5 md5Hasher = new MD5CryptoServiceProvider();

            byte[] hashedBytes = md5Hasher.ComputeHash(encryptStringBytes);

            string returnValue = System.BitConverter.ToString(hashedBytes).Replace("-", string.Empty); //BitConverter转换出来的字符串会在每两位之间加一个"-"，所以要替换掉

            return returnValue.ToLower();
        }
    }

}
