namespace Infragistics.WebUI.Shared
{
	using System.Collections;

	/// <summary>
	/// A setting object whose values can be backed up, then kept or rolled back.
	/// </summary>
	public abstract class WebComponentBase : WebObjectBase, ISupportRollback
	{
		private Hashtable backup;

		protected WebComponentBase() {}

		protected WebComponentBase(bool trackViewState) : base(trackViewState) {}

		public virtual void CreateBackup()
		{
			backup = new Hashtable();
			foreach (string key in ViewState.Keys)
				backup[key] = ViewState[key];
		}

		/// <summary>True while a backup is held and a value differs from it.</summary>
		public virtual bool HasChanges
		{
			get
			{
				if (backup == null)
					return false;
				if (backup.Count != ViewState.Count)
					return true;
				foreach (DictionaryEntry e in backup)
					if (!object.Equals(e.Value, ViewState[(string)e.Key]))
						return true;
				return false;
			}
		}

		public virtual void Commit()
		{
			backup = null;
		}

		/// <summary>
		/// Puts back the values held at CreateBackup; without a backup nothing changes.
		/// </summary>
		public virtual void Rollback()
		{
			if (backup == null)
				return;
			Reset();
			foreach (DictionaryEntry e in backup)
				ViewState[(string)e.Key] = e.Value;
			backup = null;
		}
	}
}
