// Stand-in for the maker's Fentevan.Data.Passwords, written from its callers in src/.
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Fentevan.Data
{
	/// <summary>
	/// Passwords are stored as "salt:hash" (PBKDF2, both in base 64), never as plain text.
	/// </summary>
	public static class Passwords
	{
		const int SaltBytes = 16, HashBytes = 32, Iterations = 10000;
		const string Alphabet = "abcdefghijkmnpqrstuvwxyzABCDEFGHJKLMNPQRSTUVWXYZ23456789";

		public static string EncryptPassword(string password)
		{
			var salt = new byte[SaltBytes];
			using (var random = RandomNumberGenerator.Create())
				random.GetBytes(salt);
			return Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(Hash(password, salt));
		}

		public static bool ValidatePassword(string stored, string attempted)
		{
			var parts = (stored ?? "").Split(':');
			if (parts.Length != 2 || attempted == null)
				return false;
			try
			{
				return Hash(attempted, Convert.FromBase64String(parts[0])).SequenceEqual(Convert.FromBase64String(parts[1]));
			}
			catch (FormatException)
			{
				return false;
			}
		}

		public static string GeneratePassword(int length)
		{
			var bytes = new byte[length];
			using (var random = RandomNumberGenerator.Create())
				random.GetBytes(bytes);
			return new string(bytes.Select(b => Alphabet[b % Alphabet.Length]).ToArray());
		}

		static byte[] Hash(string password, byte[] salt)
		{
			using (var pbkdf2 = new Rfc2898DeriveBytes(password, salt, Iterations))
				return pbkdf2.GetBytes(HashBytes);
		}
	}
}
