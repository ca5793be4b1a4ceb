/*
 * Static checks for names, email addresses and passwords, using the pattern and limits taken from
 * CommonConstants.
 */
using System;
using System.Text.RegularExpressions;

namespace BusinessLogicLayer.Utilities
{
	public static class Validators
	{
		public static Boolean IsValidName(String name)
		{
			return !String.IsNullOrEmpty(name);
		}

		public static Boolean IsValidEmail(String email)
		{
			Regex regex = new Regex(CommonConstants.EmailRegEx);
			return regex.IsMatch(email);
		}

		public static Boolean IsValidPassword(String password)
		{
			// Password Length and it does not contain space
			if (password.Contains(" ") || password.Length < CommonConstants.MinPasswordLength)
			{
				// Returned for any space or for a length below the minimum; a password of exactly
				// MinPasswordLength characters passes.
				return false;
			}

			return true;
		}
	}
}
