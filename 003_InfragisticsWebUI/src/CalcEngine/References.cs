using System;
using System.Collections;
using System.Text;

namespace Infragistics.WebUI.CalcEngine
{
	/// <summary>Why a reference is resolved: for a formula that uses it, or as a formula's target.</summary>
	public enum ResolveReferenceType { ForSubscriber, ForTarget }

	/// <summary>Something a formula can name: a control, a band, a column, a cell, a summary.</summary>
	public interface IUltraCalcReference
	{
		/// <summary>The full name, such as "//grid1/band1/price".</summary>
		string AbsoluteName { get; }
		/// <summary>The last part of the name.</summary>
		string ElementName { get; }
		/// <summary>The reference <paramref name="reference"/> stands for when seen from this one.</summary>
		IUltraCalcReference ResolveReference(IUltraCalcReference reference, ResolveReferenceType referenceType);
	}

	public delegate void UltraCalcReferenceEventHandler(object sender, UltraCalcReferenceEventArgs e);

	public class UltraCalcReferenceEventArgs : EventArgs
	{
		private IUltraCalcReference reference;

		public UltraCalcReferenceEventArgs(IUltraCalcReference reference) { this.reference = reference; }

		public IUltraCalcReference Reference { get { return this.reference; } }
	}

	/// <summary>The page's calculation manager: controls take part in it and hand it their references.</summary>
	public interface IUltraCalcManager
	{
		/// <summary>Raised when the value behind a reference has to be computed again.</summary>
		event UltraCalcReferenceEventHandler CalcEngineDirtyValue;
		void AddParticipant(IUltraCalcParticipant participant);
		void RemoveParticipant(IUltraCalcParticipant participant);
		void AddReference(IUltraCalcReference reference);
		void RemoveReference(IUltraCalcReference reference);
		/// <summary>Computes what the reference depends on; <paramref name="wait"/> waits for the result.</summary>
		void EnsureCalculated(IUltraCalcReference reference, bool wait);
	}

	/// <summary>A control that takes part in calculations.</summary>
	public interface IUltraCalcParticipant
	{
		void RecreateReference();
		IUltraCalcReference RootReference { get; }
		bool SuppressCalcSettings { get; }
		ReferenceNode GetDesignerReferences(IFormulaProvider formulaProvider);
	}

	/// <summary>An object that holds a formula.</summary>
	public interface IFormulaProvider
	{
		IUltraCalcManager CalcManager { get; }
		IUltraCalcParticipant Participant { get; }
		IUltraCalcReference Reference { get; }
	}

	/// <summary>A node of the tree of references the formula designer shows.</summary>
	public class ReferenceNode
	{
		public IUltraCalcReference Reference;
		public ReferenceNode[] ChildReferences;

		public ReferenceNode() { }

		public ReferenceNode(IUltraCalcReference reference, ReferenceNode[] childReferences, bool isLeaf)
		{
			this.Reference = reference;
			this.ChildReferences = childReferences;
		}
	}

	/// <summary>
	/// Base of references: the absolute name is the parent's name and this element's, and names
	/// are looked up below a reference with FindItem.
	/// </summary>
	public abstract class RefBase : IUltraCalcReference
	{
		private RefParser parsedReference;

		/// <summary>The reference this one sits under; null at the root.</summary>
		public abstract RefBase BaseParent { get; }

		public virtual string ElementName { get { return string.Empty; } }

		public virtual string AbsoluteName
		{
			get
			{
				RefBase p = this.BaseParent;
				return p == null ? "//" + this.ElementName : p.AbsoluteName + "/" + this.ElementName;
			}
		}

		/// <summary>The absolute name split into its parts.</summary>
		public virtual RefParser ParsedReference
		{
			get
			{
				if (this.parsedReference == null)
					this.parsedReference = new RefParser(this.AbsoluteName);
				return this.parsedReference;
			}
		}

		/// <summary>The reference a wrapper stands for; a plain reference stands for itself.</summary>
		public virtual RefBase WrappedReference { get { return this; } }

		/// <summary>True once the object behind the reference is gone.</summary>
		public virtual bool IsDisposedReference { get { return false; } }

		public virtual IUltraCalcReference FindItem(string name) { return null; }
		public virtual IUltraCalcReference FindItem(string name, string index) { return this.FindItem(name); }
		public virtual IUltraCalcReference FindItem(string name, int index, bool isRelative) { return this.FindItem(name); }
		public virtual IUltraCalcReference FindAll(string name) { return this.FindItem(name); }
		public virtual IUltraCalcReference FindSummaryItem(string name) { return null; }

		/// <summary>By default a reference resolves to itself.</summary>
		public virtual IUltraCalcReference ResolveReference(IUltraCalcReference reference, ResolveReferenceType referenceType)
		{
			return reference;
		}

		public override string ToString() { return this.AbsoluteName; }
	}

	/// <summary>
	/// One part of a reference name: the name and, in brackets, which rows it means: none (the
	/// row in context), "*" (all rows), "+n"/"-n" (relative), "n" (absolute) or an id.
	/// </summary>
	public class RefTuple
	{
		public enum RefScope { Any, CellInRow, CellInRows, CellRelative, CellAbsolute, CellOtherRow }
		public enum RefType { Identifier, Absolute, Parent }

		public string Name;
		public RefScope Scope = RefScope.CellInRow;
		public RefType Type = RefType.Identifier;
		public int ScopeIndex;
		public string ScopeID;
		/// <summary>Set on the part a formula's reference is anchored at.</summary>
		public bool Marked;

		public RefTuple(string text)
		{
			int open = RefParser.IndexOfUnescaped(text, '(');
			if (open < 0 || !text.EndsWith(")"))
			{
				this.Name = text;
				this.Scope = RefScope.CellInRow;
			}
			else
			{
				this.Name = text.Substring(0, open);
				string s = text.Substring(open + 1, text.Length - open - 2).Trim();
				int n;
				if (s == "*")
					this.Scope = RefScope.CellInRows;
				else if ((s.StartsWith("+") || s.StartsWith("-")) && int.TryParse(s, out n))
				{
					this.Scope = RefScope.CellRelative;
					this.ScopeIndex = n;
				}
				else if (int.TryParse(s, out n))
				{
					this.Scope = RefScope.CellAbsolute;
					this.ScopeIndex = n;
				}
				else
				{
					this.Scope = RefScope.CellOtherRow;
					this.ScopeID = s;
				}
			}
			if (this.Name == "..")
				this.Type = RefType.Parent;
		}

		public override string ToString()
		{
			switch (this.Scope)
			{
				case RefScope.CellInRows: return this.Name + "(*)";
				case RefScope.CellRelative: return this.Name + "(" + (this.ScopeIndex >= 0 ? "+" : "") + this.ScopeIndex + ")";
				case RefScope.CellAbsolute: return this.Name + "(" + this.ScopeIndex + ")";
				case RefScope.CellOtherRow: return this.Name + "(" + this.ScopeID + ")";
			}
			return this.Name;
		}
	}

	/// <summary>
	/// A reference name split at its unescaped '/': "//a/b(2)/c" is absolute (its parts are
	/// marked Absolute), "b/c" and "../c" are relative.
	/// </summary>
	public class RefParser : IEnumerable
	{
		private ArrayList tuples = new ArrayList();
		private bool isRelative;
		private string text;

		public RefParser(string reference)
		{
			this.text = reference == null ? string.Empty : reference;
			string s = this.text;
			this.isRelative = !s.StartsWith("//");
			if (!this.isRelative)
				s = s.Substring(2);
			int start = 0;
			for (int i = 0; i <= s.Length; i++)
			{
				if (i == s.Length || (s[i] == '/' && (i == 0 || s[i - 1] != '\\')))
				{
					if (i > start)
					{
						RefTuple t = new RefTuple(s.Substring(start, i - start));
						if (!this.isRelative)
							t.Type = RefTuple.RefType.Absolute;
						this.tuples.Add(t);
					}
					start = i + 1;
				}
			}
		}

		public bool IsRelative { get { return this.isRelative; } }

		public RefTuple LastTuple { get { return this.tuples.Count == 0 ? null : (RefTuple)this.tuples[this.tuples.Count - 1]; } }

		public IEnumerator GetEnumerator() { return this.tuples.GetEnumerator(); }

		public override string ToString() { return this.text; }

		internal static int IndexOfUnescaped(string s, char c)
		{
			for (int i = 0; i < s.Length; i++)
				if (s[i] == c && (i == 0 || s[i - 1] != '\\'))
					return i;
			return -1;
		}

		/// <summary>
		/// Escapes the characters that have a meaning in reference names ('/', '(', ')', '\\', and
		/// with <paramref name="escapeSpaces"/> also spaces) with a backslash.
		/// </summary>
		public static string EscapeString(string s, bool escapeSpaces)
		{
			if (s == null)
				return null;
			StringBuilder sb = new StringBuilder(s.Length);
			foreach (char c in s)
			{
				if (c == '/' || c == '(' || c == ')' || c == '\\' || (escapeSpaces && c == ' '))
					sb.Append('\\');
				sb.Append(c);
			}
			return sb.ToString();
		}
	}

	/// <summary>
	/// A reference given relative to another one: it stands for WrappedReference, and keeps the
	/// relative name it was written with.
	/// </summary>
	public class RefUnAnchored : RefBase
	{
		private RefBase wrapped;
		private RefParser relative;

		public RefUnAnchored(RefBase wrapped, string relativeName)
		{
			this.wrapped = wrapped;
			this.relative = new RefParser(relativeName);
		}

		public override RefBase BaseParent { get { return this.wrapped.BaseParent; } }
		public override string ElementName { get { return this.wrapped.ElementName; } }
		public override string AbsoluteName { get { return this.wrapped.AbsoluteName; } }
		public override RefBase WrappedReference { get { return this.wrapped; } }
		public override RefParser ParsedReference { get { return this.wrapped.ParsedReference; } }
		public RefParser RelativeReference { get { return this.relative; } }

		public override bool Equals(object obj)
		{
			RefUnAnchored u = obj as RefUnAnchored;
			return u != null ? this.wrapped.Equals(u.wrapped) : this.wrapped.Equals(obj);
		}

		public override int GetHashCode() { return this.wrapped.GetHashCode(); }
	}

	/// <summary>A reference that could not be resolved, with the reason.</summary>
	public class UltraCalcReferenceError : IUltraCalcReference
	{
		private string reference;
		private string message;

		public UltraCalcReferenceError(string reference, string message)
		{
			this.reference = reference;
			this.message = message;
		}

		public string Message { get { return this.message; } }
		public string AbsoluteName { get { return this.reference; } }
		public string ElementName { get { return this.reference; } }

		public IUltraCalcReference ResolveReference(IUltraCalcReference reference, ResolveReferenceType referenceType) { return this; }

		public override string ToString() { return this.reference + ": " + this.message; }
	}
}
