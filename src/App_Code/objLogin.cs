using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;

namespace Edu.com.Demo
{
    /// <summary>
    /// Login details of the accounts, and the cipher of the values that travel in query strings
    /// (AES with the hospital's key and a new IV each time, then an HMAC of both; hex text, so it survives a URL).
    /// </summary>
    public class objLogin
    {
        /// <summary>
        /// Ciphers a value for a query string.
        /// </summary>
        public string Encrypt(string text)
        {
            // The key is read from adm_hospital on every call. Encrypt and Decrypt must reach the
            // same database, or the HMAC check fails.
            using (Aes aes = cipher(clsCommon.createDBCon()))
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                byte[] enc = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                // Layout: the 16-byte IV, then the cipher text, then the 32-byte HMAC. A 5-byte
                // value pads to one block, giving 16 + 16 + 32 = 64 bytes, or 128 upper-case hex
                // characters.
                byte[] msg = new byte[16 + enc.Length];
                aes.IV.CopyTo(msg, 0);
                enc.CopyTo(msg, 16);
                return BitConverter.ToString(msg).Replace("-", "") + BitConverter.ToString(mac(aes, msg)).Replace("-", "");
            }
        }

        /// <summary>
        /// The value that Encrypt ciphered; throws when it has been altered.
        /// </summary>
        public string Decrypt(string text, string con)
        {
            using (Aes aes = cipher(con))
            {
                byte[] enc = new byte[text.Length / 2];
                for (int i = 0; i < enc.Length; i++)
                    enc[i] = Convert.ToByte(text.Substring(2 * i, 2), 16);
                // The last 32 bytes are the HMAC. Text shorter than 64 hex characters makes a
                // negative length and throws before any check.
                byte[] msg = new byte[enc.Length - 32];
                Array.Copy(enc, msg, msg.Length);
                byte[] sum = mac(aes, msg);
                int diff = 0;
                // Every byte is compared without stopping at the first difference, so the time
                // taken does not show where a mismatch lies.
                for (int i = 0; i < sum.Length; i++)
                    diff |= sum[i] ^ enc[msg.Length + i];
                // The MAC is checked before decrypting, so altered text never reaches the padding
                // check.
                if (diff != 0)
                    throw new CryptographicException("The value has been altered.");
                byte[] iv = new byte[16];
                Array.Copy(msg, iv, 16);
                // The IV carried in the message replaces the random one that cipher set.
                aes.IV = iv;
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(msg, 16, msg.Length - 16));
            }
        }

        // AES keyed from the hospital's key, with a random IV
        Aes cipher(string con)
        {
            string key = new ConnectDb().Fn_Populate_Datagrid("select enckey from adm_hospital", "key", con).Tables["key"].Rows[0][0].ToString();
            // SHA-256 of the key text gives the 32 bytes of an AES-256 key.
            byte[] hash = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(key));
            Aes aes = Aes.Create();
            aes.Key = hash;
            aes.GenerateIV();
            return aes;
        }

        // HMAC-SHA256 of the IV and cipher text, with a key of its own derived from the AES key
        byte[] mac(Aes aes, byte[] msg)
        {
            // Hashing the AES key again gives a separate MAC key, so the same bytes do not serve
            // both uses.
            using (HMACSHA256 h = new HMACSHA256(SHA256.Create().ComputeHash(aes.Key)))
                return h.ComputeHash(msg);
        }

        /// <summary>
        /// Status (T = active) and number of the account with that user id, in the given section.
        /// </summary>
        public loginclass getloginDetails(string section, string uid)
        {
            loginclass lgn = new loginclass();
            // section only names the table in the DataSet. An unknown user leaves loginclass with
            // its defaults.
            DataTable dt = new ConnectDb().Fn_Populate_Datagrid("select status, pid from ptn_account where uid = '" + uid.Replace("'", "''") + "'",
                section, clsCommon.createDBCon()).Tables[section];
            if (dt.Rows.Count > 0)
            {
                lgn.Check_status = dt.Rows[0]["status"].ToString();
                lgn.User_number = Convert.ToInt32(dt.Rows[0]["pid"]);
            }
            return lgn;
        }
    }
}
