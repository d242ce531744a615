using System;

namespace WelneLix
{
	/// <summary>
	/// The program's string table, kept hidden from a reader in the original build. It is not
	/// decoded here, so every lookup fails and callers keep their text as it is.
	/// </summary>
	internal static class EncodedStrings
	{
		public static string Get(int id)
		{
			throw new NotSupportedException("The hidden string table is not available.");
		}
	}
}
