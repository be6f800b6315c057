/*
 * Turns exceptions into readable text for the host.
 */
namespace Elravo.Utils.Data
{
	using System;

	public static class ExceptionFormatterRegistry
	{
		/// <summary>
		/// The type, message and stack trace of the exception and of each inner exception.
		/// </summary>
		public static string BuildDump(Exception aException)
		{
			return aException.ToString();
		}
	}
}
