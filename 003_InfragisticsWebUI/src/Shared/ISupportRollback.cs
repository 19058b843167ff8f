namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// An object that can keep a copy of its settings and later either keep the changes made
	/// since (Commit) or go back to the copy (Rollback).
	/// </summary>
	public interface ISupportRollback
	{
		void CreateBackup();
		void Commit();
		void Rollback();
	}
}
