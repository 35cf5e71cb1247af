/*
 * Builds a Base64 SHA-256 digest of the UTF-8 bytes of machine name, account name, password and
 * salt joined in that order, so equal arguments give different hashes on differently named
 * machines.
 */
using System;

namespace Zentetec {
   public class Utility {
      public static string get_hash(string p_account_name, string p_password, string p_salt) {
         string res;
         byte[] buffer;
         byte[] bhash;
         string str = Environment.MachineName + p_account_name + p_password + p_salt;
         buffer = System.Text.Encoding.UTF8.GetBytes(str);
         bhash = System.Security.Cryptography.SHA256.Create().ComputeHash(buffer);
         string returnValue = Convert.ToBase64String(bhash, 0, bhash.Length, Base64FormattingOptions.None);
         res = returnValue;
         return res;
      }
   }

} // namespace Zentetec
