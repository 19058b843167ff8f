namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Web.UI;

	/// <summary>
	/// Settings shared by every node or item at one depth: classes, image, check boxes and, for
	/// data binding, the columns read at that depth.
	/// </summary>
	[Serializable, TypeConverter(typeof(ExpandableObjectConverter))]
	public class Level
	{
		private bool isNull;

		public Level() {}

		internal Level(bool isNull)
		{
			this.isNull = isNull;
		}

		/// <summary>
		/// True for the empty stand-in Levels gives for a depth that has no level of its own.
		/// </summary>
		public bool IsNull()
		{
			return isNull;
		}

		[DefaultValue(0), NotifyParentProperty(true)]
		public int Index { get; set; }
		[DefaultValue(null), NotifyParentProperty(true)]
		public string LevelClass { get; set; }
		[DefaultValue(null), NotifyParentProperty(true)]
		public string LevelIslandClass { get; set; }
		[DefaultValue(null), NotifyParentProperty(true)]
		public string LevelHoverClass { get; set; }
		[DefaultValue(null), NotifyParentProperty(true)]
		public string LevelHiliteClass { get; set; }
		[DefaultValue(null), NotifyParentProperty(true)]
		public string LevelImage { get; set; }
		[DefaultValue(CheckBoxes.NotSet), NotifyParentProperty(true)]
		public CheckBoxes LevelCheckBoxes { get; set; }
		[DefaultValue(null), NotifyParentProperty(true)]
		public string ColumnName { get; set; }
		[DefaultValue(null), NotifyParentProperty(true)]
		public string RelationName { get; set; }
		[DefaultValue(null), NotifyParentProperty(true)]
		public string TargetUrlName { get; set; }
		[DefaultValue(null), NotifyParentProperty(true)]
		public string TargetFrameName { get; set; }
		[DefaultValue(null), NotifyParentProperty(true)]
		public string LevelKeyField { get; set; }
		[DefaultValue(null), NotifyParentProperty(true)]
		public string CheckboxColumnName { get; set; }
	}

	/// <summary>
	/// The levels of a tree or menu, found by their Index (the depth they describe).
	/// </summary>
	[Serializable, PersistenceMode(PersistenceMode.InnerProperty)]
	public class Levels : CollectionBase
	{
		/// <summary>
		/// The level for a depth, or an empty stand-in (IsNull true) when none is defined, so
		/// renderers can read a level's settings at any depth.
		/// </summary>
		public Level this[int index]
		{
			get { return item(index) ?? new Level(true); }
		}

		/// <summary>
		/// The level defined for a depth, or null.
		/// </summary>
		public Level item(int index)
		{
			foreach (Level l in List)
				if (l.Index == index)
					return l;
			return null;
		}

		public Level Add(Level level)
		{
			List.Add(level);
			return level;
		}
	}
}
