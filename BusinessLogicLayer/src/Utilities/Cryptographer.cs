using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace BusinessLogicLayer.Utilities
{
	/// <summary>
	/// Class for encrypting data.
	/// </summary>
	public static class Cryptographer
	{
		#region Enumerations

		/// <summary>
		/// The different types of Encryption.
		/// </summary>
		public enum EncryptionType : int
		{
            /// <summary>
            /// No encryption
            /// </summary>
			None = 0,
			DES = 1,
			MD5 = 2,
			RC2 = 3,
			RSA = 4,
			SHA1 = 5,
			TripleDES = 6,
		}

		#endregion



		#region Encrypt methods

		/// <summary>
		/// Encrypts the specified string.
		/// Note that the the specified type does NOT need key and vector value.
		/// </summary>
		/// <param name="data">The string to encrypt.</param>
		/// <param name="encryptionType">The encryption type.</param>
		/// <returns>Crypted string.</returns>
		public static string Encrypt(string data, EncryptionType encryptionType)
		{
			if (data == null) { throw new ArgumentNullException("data"); }


			// Crypted string to return.
			string cryptedString = null;
            byte[] cryptedData = null;

			// Encrypt the string depending on the specified type.
			switch (encryptionType)
			{
				case EncryptionType.None:

					cryptedString = data;

					break;

				case EncryptionType.DES:

					throw new InvalidOperationException("DES needs key and vector");

				case EncryptionType.MD5:

					cryptedData = EncryptMD5(Encoding.UTF8.GetBytes(data));

					// Note that MD5 uses only one way hash, so could not be decrypted.
                    cryptedString = Convert.ToBase64String(cryptedData);

					break;

				case EncryptionType.RC2:

					throw new InvalidOperationException("RC2 needs key and vector");

				case EncryptionType.RSA:

					throw new InvalidOperationException("RSA needs key");

				case EncryptionType.SHA1:

					cryptedData = EncryptSHA1(Encoding.UTF8.GetBytes(data));

					// Note that SHA1 uses only one way hash, so could not be decrypted.
                    cryptedString = Convert.ToBase64String(cryptedData);
					break;

				case EncryptionType.TripleDES:

					throw new InvalidOperationException("TripleDES needs key and vector");

			}


			return cryptedString;
		}

		/// <summary>
		/// Encrypts the specified string.
		/// </summary>
		/// <param name="data">The string to encrypt.</param>
		/// <param name="encryptionType">The encryption type.</param>
		/// <param name="key">The key.</param>
		/// <param name="vector">The vector.</param>
		/// <returns>Encrypted string.</returns>
		public static string Encrypt(string data, EncryptionType encryptionType, byte[] key, byte[] vector)
		{
			if (data == null) { throw new ArgumentNullException("data"); }


			// Crypted string to return.
			string cryptedString = null;
            byte[] cryptedData = null;

			// Encrypt the string depending on the specified type.
			switch (encryptionType)
			{
				case EncryptionType.None:

					cryptedString = data;

					break;

				case EncryptionType.DES:

					cryptedString = EncryptDES(data, key, vector);

					break;

				case EncryptionType.MD5:

					cryptedData = EncryptMD5(Encoding.UTF8.GetBytes(data));

					// Note that MD5 uses only one way hash, so could not be decrypted.
                    cryptedString = Convert.ToBase64String(cryptedData);

					break;

				case EncryptionType.RC2:

					cryptedString = EncryptRC2(data, key, vector);

					break;

				case EncryptionType.RSA:

					cryptedData = EncryptRSA(Encoding.UTF8.GetBytes(data), Encoding.UTF8.GetString(key));

                    cryptedString = Convert.ToBase64String(cryptedData);
					break;

				case EncryptionType.SHA1:

					cryptedData = EncryptSHA1(Encoding.UTF8.GetBytes(data));

					// Note that SHA1 uses only one way hash, so could not be decrypted.
                    cryptedString = Convert.ToBase64String(cryptedData);
					break;

				case EncryptionType.TripleDES:

					cryptedString = EncryptTripleDES(data, key, vector);

					break;
			}


			return cryptedString;
		}

		/// <summary>
		/// Encrypts the specified string.
		/// </summary>
		/// <param name="data">The string to encrypt.</param>
		/// <param name="encryptionType">The encryption type.</param>
		/// <param name="key">The key.</param>
		/// <param name="vector">The vector.</param>
		/// <returns>Encrypted string.</returns>
		public static string Encrypt(string data, EncryptionType encryptionType, string key, string vector)
		{
			byte[] byteKey = null;
			if (!String.IsNullOrEmpty(key)) { byteKey = Encoding.UTF8.GetBytes(key); }

			byte[] byteVector = null;
			if (!String.IsNullOrEmpty(vector)) { byteVector = Encoding.UTF8.GetBytes(vector); }

			return Encrypt(data, encryptionType, byteKey, byteVector);
		}

		#endregion


		#region Decrypt methods

		/// <summary>
		/// Decrypts the specified string.
		/// </summary>
		/// <param name="data">The data.</param>
		/// <param name="encryptionType">The encryption type.</param>
		/// <param name="key">The key.</param>
		/// <param name="vector">The vector.</param>
		public static string Decrypt(string data, EncryptionType encryptionType, byte[] key, byte[] vector)
		{
			if (data == null) { throw new ArgumentNullException("data"); }


			// Decrypted string to return.
			string decryptedString = null;
            byte[] decryptedData = null;

			// Decrypt the string depending on the specified type.
			switch (encryptionType)
			{
				case EncryptionType.None:

					decryptedString = data;

					break;

				case EncryptionType.DES:

					decryptedString = DecryptDES(data, key, vector);

					break;

				case EncryptionType.MD5:

					throw new InvalidOperationException("Cannot Decrypt MD5");
			
				case EncryptionType.RC2:

					decryptedString = DecryptRC2(data, key, vector);

					break;

				case EncryptionType.RSA:

					decryptedData = DecryptRSA(Convert.FromBase64String(data), Encoding.UTF8.GetString(key));

                    decryptedString = Encoding.UTF8.GetString(decryptedData);
					break;

				case EncryptionType.SHA1:

					throw new InvalidOperationException("Cannot Decrypt SHA1");

				case EncryptionType.TripleDES:

					decryptedString = DecryptTripleDES(data, key, vector);

					break;
			}


			return decryptedString;
		}

		/// <summary>
		/// Decrypts the specified string.
		/// </summary>
		/// <param name="data">The string to decrypt.</param>
		/// <param name="encryptionType">The encryption type.</param>
		/// <param name="key">The key.</param>
		/// <param name="vector">The vector.</param>
		/// <returns>Decrypted string.</returns>
		public static string Decrypt(string data, EncryptionType encryptionType, string key, string vector)
		{
			byte[] byteKey = null;
			if (!String.IsNullOrEmpty(key)) { byteKey = Encoding.UTF8.GetBytes(key); }

			byte[] byteVector = null;
			if (!String.IsNullOrEmpty(vector)) { byteVector = Encoding.UTF8.GetBytes(vector); }

			return Decrypt(data, encryptionType, byteKey, byteVector);
		}

		#endregion


		#region Creation of extra information

		/// <summary>
		/// Creates the DES key and vector data.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="vector">The vector.</param>
		public static void CreateDESKeyVector(out byte[] key, out byte[] vector)
		{
			DESCryptoServiceProvider cp = new DESCryptoServiceProvider();

			key = cp.Key;
			vector = cp.IV;
		}

		/// <summary>
		/// Creates the RC2 key and vector data.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="vector">The vector.</param>
		public static void CreateRC2KeyVector(out byte[] key, out byte[] vector)
		{
			RC2CryptoServiceProvider cp = new RC2CryptoServiceProvider();

			key = cp.Key;
			vector = cp.IV;
		}

		/// <summary>
		/// Creates the RSA private and public keys.
		/// </summary>
		/// <param name="privateKey">The private key.</param>
		/// <param name="publicKey">The public key.</param>
		public static void CreateRSAPrivatePublicKeys(out string privateKey, out string publicKey)
		{
			RSACryptoServiceProvider cp = new RSACryptoServiceProvider();

			privateKey = cp.ToXmlString(true);
			publicKey = cp.ToXmlString(false);
		}

		/// <summary>
		/// Creates the triple DES key and vector data.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="vector">The vector.</param>
		public static void CreateTripleDESKeyVector(out byte[] key, out byte[] vector)
		{
			TripleDESCryptoServiceProvider cp = new TripleDESCryptoServiceProvider();

			key = cp.Key;
			vector = cp.IV;
		}

		#endregion



		#region Actual encryption methods


		/// <summary>
		/// DES encryption.
		/// </summary>
		/// <param name="data">The string to encrypt.</param>
		/// <param name="key">The key.</param>
		/// <param name="vector">The vector.</param>
		/// <returns>Crypted string.</returns>
		private static string EncryptDES(string data, byte[] key, byte[] vector)
		{
			if (data == null) { throw new ArgumentNullException("data"); }
			if (key == null) { throw new ArgumentNullException("key"); }
			if (vector == null) { throw new ArgumentNullException("vector"); }


			DESCryptoServiceProvider cp = new DESCryptoServiceProvider();

			MemoryStream memoryStream = new MemoryStream();
			CryptoStream cryptoStream = new CryptoStream(memoryStream, cp.CreateEncryptor(key, vector), CryptoStreamMode.Write);
			StreamWriter streamWriter = new StreamWriter(cryptoStream);

			streamWriter.Write(data);
			streamWriter.Flush();

			cryptoStream.FlushFinalBlock();
			streamWriter.Flush();
            return Convert.ToBase64String(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);
		}

		/// <summary>
		/// DES decryption.
		/// </summary>
		/// <param name="cryptedString">The string to Decrypt.</param>
		/// <param name="key">The key.</param>
		/// <param name="vector">The vector.</param>
		/// <returns>Decrypted string.</returns>
		private static string DecryptDES(string cryptedString, byte[] key, byte[] vector)
		{
			if (cryptedString == null) { throw new ArgumentNullException("cryptedString"); }
			if (key == null) { throw new ArgumentNullException("key"); }
			if (vector == null) { throw new ArgumentNullException("vector"); }


			using (DESCryptoServiceProvider cp = new DESCryptoServiceProvider())
			using (ICryptoTransform transform = cp.CreateDecryptor(key, vector))
            using (MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(cryptedString)))
			using (CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Read))
			using (StreamReader streamReader = new StreamReader(cryptoStream))
			{
				return streamReader.ReadToEnd();
			}
		}


		/// <summary>
		/// SHA1 encryption.
		/// </summary>
		/// <param name="data">The string to encrypt.</param>
		/// <returns>Encrypted string.</returns>
		private static byte[] EncryptSHA1(byte[] data)
		{
			if (data == null) { throw new ArgumentNullException("data"); }


			SHA1 cp = new SHA1CryptoServiceProvider();

			return cp.ComputeHash(data);
		}

		/// <summary>
		/// MD5 encryption.
		/// </summary>
		/// <param name="data">The string to encrypt.</param>
		/// <returns>Encrypted string.</returns>
		private static byte[] EncryptMD5(byte[] data)
		{
			if (data == null) { throw new ArgumentNullException("data"); }


			MD5 cp = new MD5CryptoServiceProvider();

            return cp.ComputeHash(data);
		}

		/// <summary>
		/// RC2 encryption.
		/// </summary>
		/// <param name="data">The string to encrypt.</param>
		/// <param name="key">The key.</param>
		/// <param name="vector">The vector.</param>
		/// <returns>Crypted string.</returns>
		private static string EncryptRC2(string data, byte[] key, byte[] vector)
		{
			if (data == null) { throw new ArgumentNullException("data"); }
			if (key == null) { throw new ArgumentNullException("key"); }
			if (vector == null) { throw new ArgumentNullException("vector"); }


			RC2CryptoServiceProvider cp = new RC2CryptoServiceProvider();

			MemoryStream memoryStream = new MemoryStream();
			CryptoStream cryptoStream = new CryptoStream(memoryStream, cp.CreateEncryptor(key, vector), CryptoStreamMode.Write);
			StreamWriter streamWriter = new StreamWriter(cryptoStream);

			streamWriter.Write(data);
			streamWriter.Flush();

			cryptoStream.FlushFinalBlock();
			streamWriter.Flush();

            return Convert.ToBase64String(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);
		}

		/// <summary>
		/// RC2 decryption.
		/// </summary>
		/// <param name="cryptedString">The string to decrypt.</param>
		/// <param name="key">The key.</param>
		/// <param name="vector">The vector.</param>
		/// <returns>Decrypted string.</returns>
		private static string DecryptRC2(string cryptedString, byte[] key, byte[] vector)
		{
			if (cryptedString == null) { throw new ArgumentNullException("cryptedString"); }
			if (key == null) { throw new ArgumentNullException("key"); }
			if (vector == null) { throw new ArgumentNullException("vector"); }


			RC2CryptoServiceProvider cp = new RC2CryptoServiceProvider();

            MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(cryptedString));
			CryptoStream cryptoStream = new CryptoStream(memoryStream, cp.CreateDecryptor(key, vector), CryptoStreamMode.Read);
			StreamReader streamReader = new StreamReader(cryptoStream);

			return streamReader.ReadToEnd();
		}


		/// <summary>
		/// RSA encryption.
		/// </summary>
		/// <param name="data">The string to encrypt.</param>
		/// <param name="publicKey">The public key.</param>
		/// <returns>Crypted string.</returns>
		private static byte[] EncryptRSA(byte[] data, string publicKey)
		{
			if (data == null) { throw new ArgumentNullException("data"); }
			if (publicKey == null) { throw new ArgumentNullException("publicKey"); }


			RSACryptoServiceProvider cp = new RSACryptoServiceProvider();
			cp.FromXmlString(publicKey);

            return cp.Encrypt(data, false);
		}

		/// <summary>
		/// RSA decryption.
		/// </summary>
		/// <param name="cryptedData">The crypted data.</param>
		/// <param name="privateKey">The private key.</param>
		/// <returns>Decrypted string.</returns>
		private static byte[] DecryptRSA(byte[] cryptedData, string privateKey)
		{
			if (cryptedData == null) { throw new ArgumentNullException("cryptedData"); }
			if (privateKey == null) { throw new ArgumentNullException("privateKey"); }


			RSACryptoServiceProvider cp = new RSACryptoServiceProvider();
			cp.FromXmlString(privateKey);


            return cp.Decrypt(cryptedData, false);
		}


		/// <summary>
		/// TripleDES encryption.
		/// </summary>
		/// <param name="data">The string to encrypt.</param>
		/// <param name="key">The key.</param>
		/// <param name="vector">The vector.</param>
		/// <returns>Crypted string.</returns>
		private static string EncryptTripleDES(string data, byte[] key, byte[] vector)
		{
			if (data == null) { throw new ArgumentNullException("data"); }
			if (key == null) { throw new ArgumentNullException("key"); }
			if (vector == null) { throw new ArgumentNullException("vector"); }


			TripleDESCryptoServiceProvider cp = new TripleDESCryptoServiceProvider();

			MemoryStream memoryStream = new MemoryStream();
			CryptoStream cryptoStream = new CryptoStream(memoryStream, cp.CreateEncryptor(key, vector), CryptoStreamMode.Write);
			StreamWriter streamWriter = new StreamWriter(cryptoStream);

			streamWriter.Write(data);
			streamWriter.Flush();

			cryptoStream.FlushFinalBlock();
			streamWriter.Flush();

            return Convert.ToBase64String(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);
		}

		/// <summary>
		/// TripleDES decryption.
		/// </summary>
		/// <param name="cryptedString">The string to Decrypt.</param>
		/// <param name="key">The key.</param>
		/// <param name="vector">The vector.</param>
		/// <returns>Decrypted string.</returns>
		private static string DecryptTripleDES(string cryptedString, byte[] key, byte[] vector)
		{
			if (cryptedString == null) { throw new ArgumentNullException("cryptedString"); }
			if (key == null) { throw new ArgumentNullException("key"); }
			if (vector == null) { throw new ArgumentNullException("vector"); }


			TripleDESCryptoServiceProvider cp = new TripleDESCryptoServiceProvider();

            MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(cryptedString));
			CryptoStream cryptoStream = new CryptoStream(memoryStream, cp.CreateDecryptor(key, vector), CryptoStreamMode.Read);
			StreamReader streamReader = new StreamReader(cryptoStream);

			return streamReader.ReadToEnd();
		}

		#endregion
    }
}
