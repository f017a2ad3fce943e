/*
 * Provides MD5 hex hashing, a password-derived Base64 salt and password-based Rijndael encryption
 * in CBC mode with PKCS7 padding, returning either strings or SecureString copies. The static
 * hashing helpers stand alone. The instance methods share one algorithm object configured in the
 * constructor, and each call derives its own key and IV from the password. Encrypt and Decrypt,
 * like EncryptS and DecryptS, need the same password, because the salt, key and IV all come from
 * it and from its length.
 */
using System;
using System.IO;
using System.Security;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace renrara.Revit.ObjectLite
{
    internal class CryptoHelper
    {

        /// <summary>
        /// Shared by every encrypt and decrypt call on this instance. Only its mode and padding
        /// matter, since each call passes its own key and IV to CreateEncryptor or CreateDecryptor.
        /// </summary>
        private SymmetricAlgorithm _cryptoService;       

        public CryptoHelper()
        {
            _cryptoService = new RijndaelManaged();
            _cryptoService.Padding = PaddingMode.PKCS7;
            _cryptoService.Mode = CipherMode.CBC;
        }

        /// <summary>
        /// Clears the algorithm's key state when the garbage collector finalizes the instance.
        /// </summary>
        ~CryptoHelper()
        {
            _cryptoService.Clear();
        }

        #region static fields
        /// <summary>
        /// Converts the passed string into an MD5 hash.
        /// </summary>
        /// <param name="input">String to hash</param>
        /// <returns>An MD5 hash as a hexadecimal string</returns>
        public static string ToMD5Hash(string input)
        {
            StringBuilder sb = new StringBuilder();

            // Encoding.Default depends on the runtime: the ANSI code page on .NET Framework and
            // UTF-8 on .NET Core. Non-ASCII input can therefore hash differently between them.
            byte[] inputBytes = System.Text.Encoding.Default.GetBytes(input);
            MD5 md5 = new MD5CryptoServiceProvider();
            md5.ComputeHash(inputBytes, 0, inputBytes.Length);
            foreach (byte hashByte in md5.Hash)
            {
                // Convert.ToString(b, 16) gives lowercase hex with no leading zero. The byte 10
                // becomes "a", then "A", then "0A", and the 16 MD5 bytes give 32 uppercase hex
                // characters.
                sb.Append(Convert.ToString(hashByte, 16).ToUpper().PadLeft(2, '0'));
            }
            md5.Clear();

            return sb.ToString();
        }

        /// <summary>
        /// Converts the passed string into an MD5 hash.
        /// </summary>
        /// <param name="input">String to hash</param>
        /// <param name="salt">The salt to use when hashing</param>
        /// <returns>An MD5 hash as a hexadecimal string</returns>
        public static string ToMD5Hash(string input, string salt)
        {
            // The salt is simply appended before hashing, so ("ab", "c") and ("a", "bc") produce
            // the same hash.
            return ToMD5Hash(input + salt);
        }        

        /// <summary>
        /// Derives 16 bytes from the input with no salt, using 1000 SHA1 iterations. It reverses
        /// them and Base64-encodes them into a 24-character string, so the same input always yields
        /// the same salt.
        /// </summary>
        public static string CreateSalt(string input)
        {
            PasswordDeriveBytes keyDerivationFunction = new PasswordDeriveBytes(input, null);
            keyDerivationFunction.IterationCount = 1000;
            keyDerivationFunction.HashName = "SHA1";
            
            byte[] saltBytes = keyDerivationFunction.GetBytes(16);
            Array.Reverse(saltBytes);
            return Convert.ToBase64String(saltBytes);
        }

        #endregion
        #region instance methods
                       
        /// <summary>
        /// Encrypts the input string using Rijndael encryption.
        /// </summary>
        /// <param name="input">The string to encrypt.</param>
        /// <returns>The encrypted input string, Base64 encoded.</returns>
        public string Encrypt(string input, SecureString password)
        {
            // Text is encoded as UTF-16, so Decrypt must decode with Encoding.Unicode too.
            byte[] inputBytes = System.Text.Encoding.Unicode.GetBytes(input);

            // derive the salt from the password length
            byte[] saltBytes = System.Text.Encoding.ASCII.GetBytes(password.Length.ToString());

            // With that salt, an 8-character password is salted with the single ASCII byte of "8"
            // and a 12-character one with the two bytes of "12". The password is briefly turned
            // into a managed string to feed the derivation.
            PasswordDeriveBytes keyDerivationFunction = new PasswordDeriveBytes(SecureStringToString(password), saltBytes);

            // The first 32 derived bytes become the 256-bit key and the next 16 the IV, which
            // matches Rijndael's default 128-bit block. Decrypt must request them in the same
            // order and sizes to get the same pair.
            ICryptoTransform transformer = _cryptoService.CreateEncryptor(
                keyDerivationFunction.GetBytes(32),
                keyDerivationFunction.GetBytes(16));

            // transform the specified region of bytes array to resultArray
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, transformer, CryptoStreamMode.Write);
            cryptoStream.Write(inputBytes, 0, inputBytes.Length);
            // FlushFinalBlock writes the padded last block, so it must run before ToArray. The
            // ciphertext is always a multiple of 16 bytes: "abc" is 6 UTF-16 bytes, is padded to
            // 16, and encodes as 24 Base64 characters.
            cryptoStream.FlushFinalBlock();
            byte[] resultArray = memoryStream.ToArray();
            memoryStream.Close();
            cryptoStream.Close();

            // return the encoded (Base64) encrypted value
            return Convert.ToBase64String(resultArray);
        }


        /// <summary>
        /// Same steps as Encrypt, but the Base64 ciphertext is copied char by char into a new
        /// SecureString. That text still exists briefly as an ordinary string.
        /// </summary>
        public SecureString EncryptS(string input, SecureString password)
        {
            byte[] inputBytes = System.Text.Encoding.Unicode.GetBytes(input);
            byte[] saltBytes = System.Text.Encoding.ASCII.GetBytes(password.Length.ToString());
            PasswordDeriveBytes keyDerivationFunction = new PasswordDeriveBytes(SecureStringToString(password), saltBytes);
            ICryptoTransform transformer = _cryptoService.CreateEncryptor(
                keyDerivationFunction.GetBytes(32),
                keyDerivationFunction.GetBytes(16));
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, transformer, CryptoStreamMode.Write);
            cryptoStream.Write(inputBytes, 0, inputBytes.Length);
            cryptoStream.FlushFinalBlock();
            byte[] resultArray = memoryStream.ToArray();
            memoryStream.Close();
            cryptoStream.Close();
            SecureString rv = new SecureString();
            string buffer = Convert.ToBase64String(resultArray);
            for (int i = 0; i < buffer.Length; i++)
            {
                char c = buffer[i];
                rv.AppendChar(c);
            }
            return rv;
        }

        /// <summary>
        /// Copies the secret into an unmanaged UTF-16 buffer and builds a managed string from it.
        /// The finally block zeroes and frees the buffer whether or not the copy succeeded.
        /// </summary>
        private static string SecureStringToString(SecureString value)
        {
            IntPtr valuePtr = IntPtr.Zero;
            try
            {
                valuePtr = Marshal.SecureStringToGlobalAllocUnicode(value);
                return Marshal.PtrToStringUni(valuePtr);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(valuePtr);
            }
        }

        /// <summary>
        /// Decrypts the input string using Rijndael decryption.
        /// </summary>
        /// <param name="input">The string to decrypt.</param>
        /// <returns>The decrypted input string.</returns>
        public string Decrypt(string input, SecureString password)
        {
            byte[] inputBytes = Convert.FromBase64String(input);

            // derive the salt from the password length
            byte[] saltBytes = System.Text.Encoding.ASCII.GetBytes(password.Length.ToString());

            // Must mirror Encrypt exactly: the same length-based salt, then GetBytes(32) for the
            // key before GetBytes(16) for the IV.
            PasswordDeriveBytes keyDerivationFunction = new PasswordDeriveBytes(SecureStringToString(password), saltBytes);

            // Create a decryptor from the derived key and IV.
            ICryptoTransform transform = _cryptoService.CreateDecryptor(
                keyDerivationFunction.GetBytes(32),
                keyDerivationFunction.GetBytes(16));

            // Create the streams used for decryption.
            MemoryStream memoryStream = new MemoryStream(inputBytes);
            CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Read);

            // create an array of bytes equalling the length
            // of the cipher text
            byte[] outputBytes = new byte[inputBytes.Length];
            // The buffer is sized to the ciphertext, which is never shorter than the plaintext
            // once padding is removed. read holds the number of decrypted bytes, and only those
            // are decoded below. A mismatched password usually makes padding removal throw a
            // CryptographicException.
            int read = cryptoStream.Read(outputBytes, 0, outputBytes.Length);
                       

            memoryStream.Close();
            cryptoStream.Close();

            // Convert the decrypted byte array to string
            return System.Text.Encoding.Unicode.GetString(outputBytes, 0, read);
        }

        /// <summary>
        /// Decrypts like Decrypt, then copies the text char by char into a new SecureString. The
        /// plaintext still passes through an ordinary string on the way.
        /// </summary>
        public SecureString DecryptS(string input, SecureString password)
        {
            byte[] inputBytes = Convert.FromBase64String(input);
            byte[] saltBytes = System.Text.Encoding.ASCII.GetBytes(password.Length.ToString());
            PasswordDeriveBytes keyDerivationFunction = new PasswordDeriveBytes(SecureStringToString(password), saltBytes);
            ICryptoTransform transform = _cryptoService.CreateDecryptor(
                keyDerivationFunction.GetBytes(32),
                keyDerivationFunction.GetBytes(16));
            MemoryStream memoryStream = new MemoryStream(inputBytes);
            CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Read);
            byte[] outputBytes = new byte[inputBytes.Length];
            int read = cryptoStream.Read(outputBytes, 0, outputBytes.Length);
            memoryStream.Close();
            cryptoStream.Close();
            SecureString rv = new SecureString();
            string buffer = System.Text.Encoding.Unicode.GetString(outputBytes, 0, read);
            for (int i = 0; i < buffer.Length; i++)
            {
                char c = buffer[i];
                rv.AppendChar(c);
            }
            return rv;
        }

        #endregion

    }
}
