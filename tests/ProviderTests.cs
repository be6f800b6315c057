/*
 * Runs each job of the null provider as a host would, on files in a temporary directory. The
 * tests share SourceControlManager.Instance, so they stay in one class and run one at a time.
 */
namespace Tests
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.IO;
	using Elravo.SourceControl.Null;
	using Elravo.SourceControl.Shared;
	using Xunit;

	/// <summary>
	/// xUnit builds a new instance for each test and disposes it afterwards. Every test therefore
	/// gets its own temporary directory, provider and note list.
	/// </summary>
	public class ProviderTests : IDisposable
	{
		/// <summary>
		/// A fresh directory under the system temp path, which Dispose deletes along with all its
		/// contents.
		/// </summary>
		private readonly string mDir = Directory.CreateTempSubdirectory().FullName;
		private readonly IScmProvider mProvider = new NullProviderHandle().CreateProvider(null);
		/// <summary>
		/// Each notification raised on the shared manager while this instance is subscribed, kept
		/// in order and paired with its context id.
		/// </summary>
		private readonly List<(long, ScmActionNotificationEventArgs)> mNotes = new List<(long, ScmActionNotificationEventArgs)>();

		public ProviderTests()
		{
			SourceControlManager.Instance.NotificationEvent += Record;
		}

		public void Dispose()
		{
			// Unsubscribing keeps later tests' notifications out of this list, because the manager
			// is a static singleton that outlives this instance.
			SourceControlManager.Instance.NotificationEvent -= Record;
			Directory.Delete(mDir, true);
		}

		private void Record(long aContextId, ScmActionNotificationEventArgs aArgs)
		{
			mNotes.Add((aContextId, aArgs));
		}

		private string MakeFile(string aName)
		{
			string path = Path.Combine(mDir, aName);
			// The file's name is also written as its contents, so every file made here is
			// non-empty.
			File.WriteAllText(path, aName);
			return path;
		}

		[Fact]
		public void InfoDescribesNullProviderAndEachCreateGivesNewProvider()
		{
			var handle = new NullProviderHandle();
			ScmProviderInfo info = handle.GetInfo();
			Assert.Equal("ScmNull", info.Techname);
			Assert.Equal(SourceControlManager.NullProviderGuid, info.ProviderGuid);
			Assert.Equal(SupportedActions.AddFilesAndDirectories | SupportedActions.DeleteFile, info.SupportedActions);
			Assert.NotSame(handle.CreateProvider(null), handle.CreateProvider(null));
		}

		[Fact]
		public void AddFilesNotifiesEachEntryInOrderAndWritesNothing()
		{
			// None of these entries exist on disk. A trailing slash or backslash is expected to
			// mark an entry as a directory, and the bare name as a file.
			string[] files = { Path.Combine(mDir, "a.txt"), Path.Combine(mDir, "d/"), Path.Combine(mDir, "e\\") };
			mProvider.AddFiles(7, files);
			Assert.Equal(3, mNotes.Count);
			for (int i = 0; i < 3; i++)
			{
				Assert.Equal(7, mNotes[i].Item1);
				Assert.Equal(files[i], mNotes[i].Item2.FullFilename);
				Assert.Equal(ScmActionNotificationEventArgs.ScmCommandType.AddFile, mNotes[i].Item2.CommandType);
				Assert.Equal(i == 0 ? ScmNodeKind.File : ScmNodeKind.Directory, mNotes[i].Item2.NodeKind);
			}
			// The provider must not create any of the entries it reports as added.
			Assert.Empty(Directory.GetFileSystemEntries(mDir));
		}

		[Fact]
		public void DeleteFilesRemovesReadOnlyFileAndDirectoryAndSkipsMissing()
		{
			string file = MakeFile("ro.txt");
			File.SetAttributes(file, FileAttributes.ReadOnly);
			string dir = Path.Combine(mDir, "sub");
			Directory.CreateDirectory(Path.Combine(dir, "inner"));
			File.WriteAllText(Path.Combine(dir, "inner", "x.txt"), "x");
			// The missing path in the middle is expected to be skipped with no note and no
			// exception, so three paths give two notes. The read-only attribute must not stop the
			// deletion.
			mProvider.DeleteFiles(3, new[] { file, Path.Combine(mDir, "missing"), dir }, "msg");
			Assert.False(File.Exists(file));
			Assert.False(Directory.Exists(dir));
			Assert.Equal(2, mNotes.Count);
			Assert.Equal((3L, file, ScmNodeKind.File), (mNotes[0].Item1, mNotes[0].Item2.FullFilename, mNotes[0].Item2.NodeKind));
			Assert.Equal((3L, dir, ScmNodeKind.Directory), (mNotes[1].Item1, mNotes[1].Item2.FullFilename, mNotes[1].Item2.NodeKind));
			Assert.All(mNotes, n => Assert.Equal(ScmActionNotificationEventArgs.ScmCommandType.DeleteFile, n.Item2.CommandType));

			// A directory holding a locked file stays, and the failure reaches the caller unnotified.
			string locked = Path.Combine(mDir, "locked"), inner = Directory.CreateDirectory(Path.Combine(locked, "inner")).FullName;
			string held = MakeFile("locked/inner/held.txt");
			// chattr +i marks the file immutable on Linux so it cannot be removed. The process is
			// awaited so the flag is in place before the delete runs.
			Process.Start("chattr", new[] { "+i", held }).WaitForExit();
			// Removing write permission from inner also prevents any of its entries from being
			// removed.
			File.SetUnixFileMode(inner, UnixFileMode.UserRead | UnixFileMode.UserExecute);
			try
			{
				// The failure is expected as UnauthorizedAccessException and adds no note, so the
				// count stays at the earlier two.
				Assert.Throws<UnauthorizedAccessException>(() => mProvider.DeleteFiles(3, new[] { locked }, "msg"));
				Assert.True(File.Exists(held));
				Assert.Equal(2, mNotes.Count);
			}
			finally
			{
				// Restoring write permission and clearing the immutable flag let Dispose delete
				// the tree recursively. Without both steps the cleanup would fail.
				File.SetUnixFileMode(inner, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
				Process.Start("chattr", new[] { "-i", held }).WaitForExit();
			}
		}

		[Fact]
		public void MoveFilesMovesPairwiseAndStopsAtExistingTarget()
		{
			string a = MakeFile("a.txt"), b = MakeFile("b.txt"), taken = MakeFile("taken.txt");
			string movedA = Path.Combine(mDir, "a2.txt");
			// The first pair is moved before the second hits an existing target. So a.txt stays
			// moved and b.txt stays in place, with no rollback.
			Assert.Throws<IOException>(() => mProvider.MoveFiles(1, new[] { a, b }, new[] { movedA, taken }));
			Assert.True(File.Exists(movedA));
			Assert.False(File.Exists(a));
			Assert.True(File.Exists(b));
		}

		[Fact]
		public void LocalFileInformationOfDirectoriesListsOnlyDirectFiles()
		{
			string a = MakeFile("a.txt");
			Directory.CreateDirectory(Path.Combine(mDir, "sub"));
			File.WriteAllText(Path.Combine(mDir, "sub", "deep.txt"), "x");
			// Passing the same directory twice must still give one entry. Only the direct file
			// a.txt appears, with neither sub nor sub/deep.txt listed.
			Dictionary<string, ScmFileInformation> infos = mProvider.GetLocalFileInformation(1, new[] { mDir, mDir });
			ScmFileInformation info = Assert.Single(infos).Value;
			Assert.Equal(a, Assert.Single(infos).Key);
			Assert.Equal((a, ScmSchedule.Normal, true, -1L), (info.WorkingCopyFullFilename, info.Schedule, info.ExistsInWorkingCopy, info.WorkingCopyRevision));
			// A missing directory throws in this overload, whereas the single-path overload
			// returns null for a missing path.
			Assert.Throws<DirectoryNotFoundException>(() => mProvider.GetLocalFileInformation(1, new[] { Path.Combine(mDir, "missing") }));
		}

		[Fact]
		public void LocalFileInformationOfOneFileIsNullForDirectoryOrMissing()
		{
			string a = MakeFile("a.txt");
			ScmFileInformation info = mProvider.GetLocalFileInformation(1, a);
			Assert.Equal((a, ScmSchedule.Normal, true, -1L), (info.WorkingCopyFullFilename, info.Schedule, info.ExistsInWorkingCopy, info.WorkingCopyRevision));
			// A directory yields null rather than a listing of its files, and a missing path
			// yields null too.
			Assert.Null(mProvider.GetLocalFileInformation(1, mDir));
			Assert.Null(mProvider.GetLocalFileInformation(1, Path.Combine(mDir, "missing")));
		}

		[Fact]
		public void FormatExceptionShowsExceptionAndInnerException()
		{
			// The type names and messages of both the outer and the inner exception must appear in
			// the formatted text.
			string dump = mProvider.FormatException(new InvalidOperationException("outer", new FileNotFoundException("inner")));
			Assert.Contains("InvalidOperationException", dump);
			Assert.Contains("outer", dump);
			Assert.Contains("FileNotFoundException", dump);
			Assert.Contains("inner", dump);
		}
	}
}
