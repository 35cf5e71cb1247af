using System;
using System.Text;
using System.Security.Cryptography;


namespace Dorvotro
{

    /// <summary>Encrypt information</summary>
    public class Encrypt
    {
        /// <summary>Compute MD5 of provided string</summary>
        public static string md5_string(string p_string)
        {
            // Hashes the UTF-8 bytes of the string and returns the digest as hex text. A null
            // p_string reaches GetBytes, which throws ArgumentNullException.
            MD5 algorithm = MD5.Create();
            byte[] bin_data = System.Text.Encoding.UTF8.GetBytes(p_string);
            return Basics.convert_bin_to_hex(algorithm.ComputeHash(bin_data));
        }

        /// <summary>compute md5 of provided file</summary>
        public static string md5_file(string p_filename)
        {
            // A null or empty name and a missing file both return null, so callers cannot tell the
            // two cases apart.
            if (string.IsNullOrEmpty(p_filename))
            {
                return null;
            }
            if (!System.IO.File.Exists(p_filename))
            {
                return null;
            }
            MD5 algorithm = MD5.Create();
            // The whole file is read into memory before hashing.
            byte[] all_of_p_file = System.IO.File.ReadAllBytes(p_filename);
            return Basics.convert_bin_to_hex(algorithm.ComputeHash(all_of_p_file));
        }
    }






    /// <summary>Details confirmation system</summary>
    /// <remarks>
    /// Utility methods to create strings that are returned as result of key queries for password changes,
    /// email validity.
    ///
    /// Confirmation key format:
    ///     Base64 of &lt;type&gt;:&lt;id&gt;:&lt;hash&gt;
    ///   type - a specific string to separate out usage of the confirmation key
    ///   id - the NJM_Users.ID (String)
    ///   hash - MD5 for user ID, Login name, email address.
    /// This changes each time the user ID, Login_name or Email address changes.
    /// </remarks>
    public class DataConfirmation
    {
        /// <summary>
        /// Get the verification hash for the current string value of the logon_name.
        /// </summary>
        public static string get_hash(int p_id, string p_login_name, string p_email)
        {
            string hash = p_id.ToString() + p_login_name + p_email;
            return Dorvotro.Encrypt.md5_string(hash);
        }

        /// <summary>
        /// get the confirmation key based on the provided NJM_Users entry.
        /// </summary>
        public static String get_key(string p_type, int p_id, string p_login_name, string p_email)
        {
            string hash = get_hash(p_id, p_login_name, p_email);
            // Example: type "pw" and id 7 give Base64 of "pw:7:<hash>". The id is repeated in
            // clear so get_parts can recover it without a lookup.
            string key = Convert.ToBase64String(Encoding.UTF8.GetBytes(p_type + ":" + p_id.ToString() + ":" + hash));
            return key;
        }

        /// <summary>
        /// Retrieve the NJM_Users.ID and hash from the confirmation key.
        /// </summary>
        /// <param name="p_type">The type of the key</param>
        /// <param name="p_hash">The hash retieved from the key string</param>
        /// <param name="p_key">The key that was supplied to retrive the data from.</param>
        /// <param name="p_id">The user_id retrieved from the key string.</param>
        /// <returns>False if the key could not be parsed.</returns>
        public static bool get_parts(string p_key, out string p_type, out int p_id, out string p_hash)
        {

            // Invalid Base64 throws FormatException and a null key throws ArgumentNullException;
            // neither returns false. The limit of 3 keeps any further colons inside parts[2].
            string[] parts = Encoding.UTF8.GetString(Convert.FromBase64String(p_key)).Split(new char[] { ':' }, 3);
            // With the limit of 3 this means exactly three parts. A type containing a colon would
            // shift the id into parts[2].
            if (parts.GetLength(0) > 2) // at least a hash and ID are provided...
            {
                if (Int32.TryParse(parts[1], out p_id))
                {
                    p_type = parts[0];
                    p_hash = parts[2];
                    return true;
                }
            }
            // Out parameters must be assigned on every path, so failure returns zero and empty
            // strings.
            p_id = 0;
            p_type = "";
            p_hash = "";
            return false;
        }
    }
}
