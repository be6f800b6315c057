/*
 * A small host for the null provider: prints its info, or runs one provider command on the
 * paths given and prints the notifications and the result.
 */
namespace Example
{
	using System;
	using System.Linq;
	using Elravo.SourceControl.Null;
	using Elravo.SourceControl.Shared;

	public static class Program
	{
		/// <summary>
		/// The single context id used for the login and for every command in one run.
		/// </summary>
		private const long ContextId = 1;

		public static int Main(string[] aArgs)
		{
			var handle = new NullProviderHandle();
			// With no arguments only the handle's info is printed. No provider is created or
			// started, and the exit code is 0.
			if (aArgs.Length == 0)
			{
				ScmProviderInfo info = handle.GetInfo();
				Console.WriteLine($"{info.Techname} {info.DisplayNameLid} {info.ProviderGuid}");
				Console.WriteLine($"SupportedActions: {info.SupportedActions}, SortOrder: {info.SortOrder}");
				Console.WriteLine($"HasConfiguration: {info.HasConfiguration}, RequiresCredentials: {info.RequiresCredentials}, " +
					$"AllowsPartitionDisplayNamePrefix: {info.AllowsPartitionDisplayNamePrefix}, AllowsTextBasedSave: {info.AllowsTextBasedSave}, " +
					$"UseClaiming: {info.UseClaiming}, SkipRepositoryExistenceChecks: {info.SkipRepositoryExistenceChecks}");
				return 0;
			}

			// The first argument names the command and every later argument is a path, so "add a
			// b" yields the paths a and b.
			string[] paths = aArgs.Skip(1).ToArray();
			IScmProvider provider = handle.CreateProvider(null);
			provider.Startup();
			// Logs in with an empty forced user name and password, after Startup and before any
			// command runs.
			provider.Login(ContextId, string.Empty, string.Empty);
			// Subscribed only after Startup and Login, so only notifications raised from here on
			// are printed. The handler is never removed and stays attached until the process ends.
			SourceControlManager.Instance.NotificationEvent += (aContextId, aNote) =>
				Console.WriteLine($"{aContextId} {aNote.CommandType} {aNote.NodeKind} {aNote.FullFilename}");
			try
			{
				switch (aArgs[0])
				{
					case "add":
						provider.AddFiles(ContextId, paths);
						break;
					case "delete":
						provider.DeleteFiles(ContextId, paths, string.Empty);
						break;
					case "move":
						// Paths alternate between source and target: even indexes are sources and
						// odd indexes are targets. For example, "move a b c d" moves a to b and c
						// to d.
						provider.MoveFiles(ContextId, paths.Where((p, i) => i % 2 == 0).ToList(), paths.Where((p, i) => i % 2 == 1).ToList());
						break;
					case "list":
						foreach (ScmFileInformation file in provider.GetLocalFileInformation(ContextId, paths).Values)
						{
							Print(file);
						}
						break;
					case "file":
						// Only the first path is used, and with no paths an empty string is
						// passed. A null result is reported as text rather than printed.
						ScmFileInformation single = provider.GetLocalFileInformation(ContextId, paths.FirstOrDefault() ?? string.Empty);
						if (single == null)
						{
							Console.WriteLine("no file information");
						}
						else
						{
							Print(single);
						}
						break;
					// An unknown command still leaves through finally, so the provider, already
					// started, is shut down before code 2 is returned.
					default:
						Console.Error.WriteLine("usage: [add PATH... | delete PATH... | move FROM TO... | list DIR... | file PATH]");
						return 2;
				}
				Console.WriteLine("done");
				return 0;
			}
			catch (Exception ex)
			{
				// Any exception from the command is written using the provider's own formatting
				// and gives exit code 1.
				Console.Error.WriteLine(provider.FormatException(ex));
				return 1;
			}
			finally
			{
				// Runs on every way out of the try: success, usage error or exception.
				provider.Shutdown();
			}
		}

		private static void Print(ScmFileInformation aFile)
		{
			Console.WriteLine($"{aFile.WorkingCopyFullFilename} {aFile.Schedule} {aFile.ExistsInWorkingCopy} {aFile.WorkingCopyRevision}");
		}
	}
}
