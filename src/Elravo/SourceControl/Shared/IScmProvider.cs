/*
 * What the host calls on a provider that a handle creates.
 */
namespace Elravo.SourceControl.Shared
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// The shown hosts call Startup first, then Login, then actions that each carry the caller's
	/// context id, and Shutdown last. Notifications come back through SourceControlManager with a
	/// context id attached.
	/// </summary>
	public interface IScmProvider
	{
		string UserName { get; }
		string GetAutomaticWorkingCopyPath();
		bool HasSuperUserRights(long aContextId);
		bool DoesRepositoryPathExist(long aContextId);
		bool IsBusy();
		void AddFiles(long aContextId, ICollection<string> aFiles);
		void DeleteFiles(long aContextId, ICollection<string> aFiles, string aMessage);
		/// <summary>
		/// Entries pair by index, so aFromFiles[i] is moved to aToFiles[i]. The tests expect
		/// earlier pairs to stay moved when a later pair fails.
		/// </summary>
		void MoveFiles(long aContextId, IList<string> aFromFiles, IList<string> aToFiles);
		void LockFiles(long aContextId, ICollection<string> aFiles, string aComment);
		void BreakLocks(long aContextId, ICollection<string> aFiles);
		void CommitFiles(long aContextId, ICollection<string> aFiles, string aMessage);
		void UpdateFilesAndFolders(long aContextId, ICollection<string> aFiles, string aWorkingCopyPath);
		void UpdateWorkingCopy(long aContextId, string aWorkingCopyPath);
		void Checkout(long aContextId, string aWorkingCopyPath);
		ScmLockInformation GetLockInformation(long aContextId, string aFile);
		Dictionary<string, ScmLockInformation> GetLockInformationForPath(long aContextId, string aRelativePath, bool aRecursive);
		/// <summary>
		/// The tests expect the result to be keyed by each file's full name, with repeated paths
		/// producing a single entry.
		/// </summary>
		Dictionary<string, ScmFileInformation> GetLocalFileInformation(long aContextId, ICollection<string> aPaths);
		/// <summary>
		/// May return null. Callers check for null before using the result.
		/// </summary>
		ScmFileInformation GetLocalFileInformation(long aContextId, string aFileName);
		void CreateRemoteRepository(long aContextId, string aMessage);
		void RemoveRemoteRepository(long aContextId, string aMessage);
		void Startup();
		void Shutdown();
		bool Login(long aContextId, string aForcedUserName, string aForcedPassword);
		/// <summary>
		/// Turns an exception thrown by a provider call into text for the host to show.
		/// </summary>
		string FormatException(Exception aScmException);
		IScmProjectConfiguration GetProjectConfiguration();
		List<ScmRemoteFileInformation> ListFiles(long aContextId, string aRelativePath, bool aRecursive);
		void RemoteBreakLocks(long aContextId, ICollection<string> aFiles);
	}
}
