/*
 * Implements the provider interface for projects with no version control, working only on the
 * local file system. AddFiles raises a notification through the SourceControlManager singleton for
 * each path. DeleteFiles first removes the item from disk and then notifies, while MoveFiles
 * renames files without notifying. Lock, commit, update and repository calls do nothing, and
 * queries report no locks and full rights. File information is built from local file details with
 * revision -1, and since no state is kept between calls, the methods can be called in any order.
 */
namespace Elravo.SourceControl.Null
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Elravo.SourceControl.Shared;
	using Elravo.Utils.Data;

	public partial class NullProviderImpl : IScmProvider
	{
		public string UserName
		{
			// Always empty; Login below accepts any credentials without storing a name.
			get { return string.Empty; }
		}

		public string GetAutomaticWorkingCopyPath()
		{
			return string.Empty;
		}

		public bool HasSuperUserRights(long aContextId)
		{
			// True for every context, so callers see full rights.
			return true;
		}

		public bool DoesRepositoryPathExist(long aContextId)
		{
			return false;
		}

		public bool IsBusy()
		{
			return false;
		}

		/// <summary>
		/// Only raises one AddFile notification per entry, in collection order; nothing is written
		/// to disk. A trailing slash or backslash marks an entry as a directory, so "assets/" is
		/// reported as a Directory and "assets/a.txt" as a File.
		/// </summary>
		public void AddFiles(long aContextId, ICollection<string> aFiles)
		{
			foreach (string relFile in aFiles)
			{
				var eventArgs = new ScmActionNotificationEventArgs
				{
					FullFilename = relFile,
					CommandType = ScmActionNotificationEventArgs.ScmCommandType.AddFile,
					NodeKind = relFile.EndsWith("/") || relFile.EndsWith("\\") ? ScmNodeKind.Directory : ScmNodeKind.File,
				};

				SourceControlManager.Instance.RaiseNotificationEvent(aContextId, eventArgs);

				// An existing file whose name ends with the partition extension, compared
				// case-insensitively, is then passed alone to BreakLocks, which has an empty body
				// in this class.
				if (File.Exists(relFile) && relFile.EndsWith(SourceControlManager.PartitionFileExtension, StringComparison.InvariantCultureIgnoreCase))
				{
					BreakLocks(aContextId, new string[] { relFile });
				}
			}
		}

		/// <summary>
		/// Entries that are neither an existing file nor an existing directory are skipped without
		/// a notification; aMessage is not used.
		/// </summary>
		public void DeleteFiles(long aContextId, ICollection<string> aFiles, string aMessage)
		{
			foreach (string relFile in aFiles)
			{
				if (File.Exists(relFile))
				{
					FileInfo fileInfo = new FileInfo(relFile);
					// Clearing the read-only bit first lets Delete succeed, since deleting a
					// read-only file throws UnauthorizedAccessException. Errors in this branch are
					// not caught, so a failing file ends the loop and later entries are not
					// handled.
					fileInfo.Attributes &= ~FileAttributes.ReadOnly;
					fileInfo.Delete();

					var eventArgs = new ScmActionNotificationEventArgs
					{
						FullFilename = relFile,
						CommandType = ScmActionNotificationEventArgs.ScmCommandType.DeleteFile,
						NodeKind = ScmNodeKind.File,
						IsBinary = false,
						HasLockInfo = false,
					};

					SourceControlManager.Instance.RaiseNotificationEvent(aContextId, eventArgs);
				}
				else if (Directory.Exists(relFile))
				{
					try
					{
						DirectoryInfo directoryInfo = new DirectoryInfo(relFile);
						// Only the top directory's attribute is cleared; Delete(true) then removes
						// its contents recursively.
						directoryInfo.Attributes &= ~FileAttributes.ReadOnly;
						directoryInfo.Delete(true);

						var eventArgs = new ScmActionNotificationEventArgs
						{
							FullFilename = relFile,
							CommandType = ScmActionNotificationEventArgs.ScmCommandType.DeleteFile,
							NodeKind = ScmNodeKind.Directory,
							IsBinary = false,
							HasLockInfo = false,
						};

						// The notification is raised only after a successful delete. A directory
						// that is gone by then is skipped; any other failure ends the loop, as for
						// files.
						SourceControlManager.Instance.RaiseNotificationEvent(aContextId, eventArgs);
					}
					catch when (!Directory.Exists(relFile)) { } // Ignore if directory is not available
				}
			}
		}

		public void MoveFiles(long aContextId, IList<string> aFromFiles, IList<string> aToFiles)
		{
			// Pairs source and target by index over aFromFiles.Count, so aToFiles needs at least
			// as many entries. No notification is raised, and an exception from File.Move, such as
			// an existing target, ends the loop with earlier moves already done.
			for (int i = 0; i < aFromFiles.Count; i++)
			{
				File.Move(aFromFiles[i], aToFiles[i]);
			}
		}

		public void LockFiles(long aContextId, ICollection<string> aFiles, string aComment)
		{
			// do nothing
		}

		public void BreakLocks(long aContextId, ICollection<string> aFiles)
		{

			// do nothing
		}

		public void CommitFiles(long aContextId, ICollection<string> aFiles, string aMessage)
		{
			// do nothing
		}

		public void UpdateFilesAndFolders(long aContextId, ICollection<string> aFiles, string aWorkingCopyPath)
		{
			// do nothing
		}

		public void UpdateWorkingCopy(long aContextId, string aWorkingCopyPath)
		{
			// do nothing
		}

		public void Checkout(long aContextId, string aWorkingCopyPath)
		{
			// Do nothing
		}

		public ScmLockInformation GetLockInformation(long aContextId, string aFile)
		{
			// Reports no lock for any file by returning null.
			return null;
		}

		public Dictionary<string, ScmLockInformation> GetLockInformationForPath(long aContextId, string aRelativePath, bool aRecursive)
		{
			return new Dictionary<string, ScmLockInformation>();
		}

		/// <summary>
		/// Each path is read as a directory, and only the files directly inside it are listed,
		/// keyed by full path. A path given twice therefore yields one entry per file, and a path
		/// that is not an existing directory makes GetFiles throw.
		/// </summary>
		public Dictionary<string, ScmFileInformation> GetLocalFileInformation(long aContextId, ICollection<string> aPaths)
		{
			var dict = new Dictionary<string, ScmFileInformation>();

			foreach (string relPath in aPaths)
			{
				DirectoryInfo info = new DirectoryInfo(relPath);
				foreach (FileInfo fileInfo in info.GetFiles())
				{
					var scmFileInformation = new ScmFileInformation();
					scmFileInformation.WorkingCopyFullFilename = fileInfo.FullName;
					scmFileInformation.Schedule = ScmSchedule.Normal;
					scmFileInformation.ExistsInWorkingCopy = true;
					// No revision is tracked, so every entry gets -1.
					scmFileInformation.WorkingCopyRevision = -1;
					dict[fileInfo.FullName] = scmFileInformation;
				}
			}

			return dict;
		}

		/// <summary>
		/// Returns null for a missing path and also for a directory, since FileInfo.Exists is false
		/// for directories.
		/// </summary>
		public ScmFileInformation GetLocalFileInformation(long aContextId, string aFileName)
		{
			FileInfo fileInfo = new FileInfo(aFileName);
			if (fileInfo.Exists)
			{
				var scmFileInformation = new ScmFileInformation();
				scmFileInformation.WorkingCopyFullFilename = fileInfo.FullName;
				scmFileInformation.Schedule = ScmSchedule.Normal;
				scmFileInformation.ExistsInWorkingCopy = true;
				scmFileInformation.WorkingCopyRevision = -1;
				return scmFileInformation;
			}
			return null;
		}

		public void CreateRemoteRepository(long aContextId, string aMessage)
		{
			// nothing to be done
		}

		public void RemoveRemoteRepository(long aContextId, string aMessage)
		{
			// nothing to be done
		}

		public void Startup()
		{
			// Nothing to do...
		}

		public void Shutdown()
		{
			// Nothing to do...
		}

		public bool Login(long aContextId, string aForcedUserName, string aForcedPassword)
		{
			return true;
		}

		public string FormatException(Exception aScmException)
		{
			return ExceptionFormatterRegistry.BuildDump(aScmException);
		}

		public IScmProjectConfiguration GetProjectConfiguration()
		{
			return null;
		}

		public List<ScmRemoteFileInformation> ListFiles(long aContextId, string aRelativePath, bool aRecursive)
		{
			return null;
		}

		public void RemoteBreakLocks(long aContextId, ICollection<string> aFiles)
		{
		}
	}
}
