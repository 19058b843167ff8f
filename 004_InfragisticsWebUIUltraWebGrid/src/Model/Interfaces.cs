using System;
using System.Collections;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>Where a style is resolved for: the page itself or an export.</summary>
	public enum StyleContext { Default, Export }

	/// <summary>Resolves the style a cell or column is shown with.</summary>
	public interface IResolveStyles
	{
		GridItemStyle Resolve(UltraGridCell cell);
		GridItemStyle Resolve(UltraGridColumn column);
		StyleContext Context { get; set; }
	}

	/// <summary>A factory of renderer plug-ins.</summary>
	public interface IPlugInFactory
	{
	}

	/// <summary>A control that takes renderer plug-in factories.</summary>
	public interface IPlugInConsumer
	{
		void AddFactory(IPlugInFactory factoryImpl);
		void RemoveFactory(IPlugInFactory factoryImpl);
	}

	/// <summary>A control whose navigation bar the designer can edit.</summary>
	public interface ICanEditNavBar
	{
		bool IsNavBarEditable { get; }
		void EditNavBar();
	}

	/// <summary>Where the row index a formula sees comes from.</summary>
	public enum FormulaRowIndexSource { RowIndex }
}

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>Where a plug-in renders around the grid.</summary>
	public enum RenderLocation { Top, Bottom }

	/// <summary>A renderer plug-in: writes its part of the page at the location the grid asks for.</summary>
	public interface IPlugInRenderer
	{
		void RenderExternal(System.Web.UI.HtmlTextWriter output, RenderLocation location);
	}

	/// <summary>
	/// Holds the grid's plug-in factories; RenderExternal lets each factory that renders write its
	/// part at the current Location.
	/// </summary>
	internal class RendererConsumerBase : IPlugInConsumer
	{
		private ArrayList factories = new ArrayList();
		internal RenderLocation Location = RenderLocation.Top;

		internal int Count { get { return this.factories.Count; } }

		internal IPlugInFactory GetFactoryByIndex(int index)
		{
			return (IPlugInFactory)this.factories[index];
		}

		void IPlugInConsumer.AddFactory(IPlugInFactory factoryImpl)
		{
			if (factoryImpl != null && !this.factories.Contains(factoryImpl))
				this.factories.Add(factoryImpl);
		}

		void IPlugInConsumer.RemoveFactory(IPlugInFactory factoryImpl)
		{
			this.factories.Remove(factoryImpl);
		}

		internal void RenderExternal(System.Web.UI.HtmlTextWriter output)
		{
			foreach (IPlugInFactory f in this.factories)
			{
				IPlugInRenderer r = f as IPlugInRenderer;
				if (r != null)
					r.RenderExternal(output, this.Location);
			}
		}
	}

	/// <summary>Exports a grid: called at the start, for each row, and at the end.</summary>
	public interface IUltraGridExporter
	{
		void BeginExport(UltraGridLayout layout, RowsCollection rows);
		/// <summary>Called for each row in order; the flags in p skip children or siblings, or end the export.</summary>
		void ProcessRow(UltraGridRow row, ProcessRowParams p);
		void EndExport(bool cancelled);
	}
}

namespace Infragistics.WebUI.UltraWebGrid
{
	using System.Drawing.Design;
	// Design-time editors named by the grid's properties; they keep the default property editing.
	public class ColumnsEditor : UITypeEditor { }
	public class BandsEditor : UITypeEditor { }
	public class ValidatorsEditor : UITypeEditor { }
	public class MaskEditor : UITypeEditor { }
	public class DataTypeEditor : UITypeEditor { }
	public class DataKeyFieldEditor : UITypeEditor { }
	public class ColumnControlIDEditor : UITypeEditor { }
}
