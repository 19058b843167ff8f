/*
 * Each of the 58 grid event settings is a string kept in the inherited ViewState under its own
 * key, not in a field. Every getter reads its key and returns the stored string, or an empty
 * string when the entry is null or missing. Every setter writes the assigned value back under the
 * same key. The attributes on each property give an empty DefaultValue that matches the getter's
 * fallback, and they name an editor type by string. CopyFrom moves all 58 values from another
 * instance through the same getters and setters, and ToString yields no text.
 */
namespace Infragistics.WebUI.UltraWebGrid
{
   using System;
   using System.ComponentModel;
   using System.Web;
   using System.Web.UI;
   using System.ComponentModel.Design;
   using System.Drawing.Design;
   using Infragistics.WebUI.Shared;
   using Infragistics.WebUI.Design;
        
	/// <summary>
	/// Holds no per-instance fields: all instance data goes through ViewState, which is not
	/// declared here and so comes from WebComponentBase. Most properties store their value under
	/// their own name minus the Handler suffix. For example, CellClickHandler uses the key
	/// CellClick. Two properties, AfterXmlHttpResponseProcessed and BeforeXmlHttpRequest, use their
	/// full names as keys. No two properties share a key, so setting one never changes another.
	/// </summary>
	public class ClientSideEvents : WebComponentBase
	{

        #region Constructors

        /// <summary>
        /// Sets nothing itself. Until a property is assigned, its getter finds no entry for its key
        /// and returns an empty string.
        /// </summary>
        public ClientSideEvents() {
        }

		#endregion Constructors

		#region Events

		/// <summary>
		/// Event fired at the end of processing the response of an xmlHttp based postback
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName"),
			LocalizedDescription("LD_ClientSideEvents_P_AfterHttpXmlResponseProcessed"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string AfterXmlHttpResponseProcessed
		{
			// Stored under the key AfterXmlHttpResponseProcessed, the same as the property name,
			// unlike most properties below whose keys drop Handler. The getter never returns null,
			// and its empty-string fallback equals the DefaultValue, so a designer sees an unset
			// property as being at its default. Example: assign "done" and a later read gives
			// "done"; never assign it and a read gives "".
			get
			{	
				// Indexing ViewState returns object, so the entry is read once into a local and
				// tested before any cast.
				object objAfterXmlHttpResponseProcessed = ViewState["AfterXmlHttpResponseProcessed"];
				// Null covers two cases, a key that was never written and a key written with null,
				// and both take the else branch.
				if (objAfterXmlHttpResponseProcessed != null)
				{
					// The cast depends on only strings being stored under this key. The setter
					// below takes a string, so anything written through it passes the cast.
					return (string) objAfterXmlHttpResponseProcessed;
				}
				else
				{
					// Returning string.Empty instead of null lets callers compare or concatenate
					// the value without checking for null first.
					return string.Empty;
				}
	
			}
			// No validation or trimming happens on assignment; the given string, null or empty
			// included, is handed to ViewState unchanged.
			set
			{
				// Getter and setter must use the identical key literal, or a value written here
				// would never be read back by the getter.
				ViewState["AfterXmlHttpResponseProcessed"] = value;
			}
		}


		/// <summary>
		/// Event fired before an xmlHttp request is sent to the UltraWebGrid
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName,type"),
			LocalizedDescription("LD_ClientSideEvents_P_BeforeXmlHttpRequest"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string BeforeXmlHttpRequest
		{
			// Stored under the key BeforeXmlHttpRequest, which matches the property name. Its
			// attribute lists two names, gridName and type. A read on an instance that was never
			// configured gives "" rather than null, so callers can test the result with a plain
			// length check.
			get
			{	
				object objBeforeXmlHttpRequest = ViewState["BeforeXmlHttpRequest"];
				if (objBeforeXmlHttpRequest != null)
				{
					return (string) objBeforeXmlHttpRequest;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				// Writing here touches only the BeforeXmlHttpRequest key.
				// AfterXmlHttpResponseProcessed keeps its own value, so the two can be set
				// independently.
				ViewState["BeforeXmlHttpRequest"] = value;
			}
		}

		/// <summary>
		/// Event fired after a row is modified
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, rowId"),
			LocalizedDescription("LD_ClientSideEvents_P_AfterRowUpdateHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string AfterRowUpdateHandler
		{
			// Stored under AfterRowUpdate, the property name without Handler, so any code reading
			// ViewState directly must use the shorter key. The attribute lists gridName and rowId,
			// the same pair as BeforeRowUpdateHandler.
			get
			{	
				object objAfterRowUpdate = ViewState["AfterRowUpdate"];
				if (objAfterRowUpdate != null)
				{
					return (string) objAfterRowUpdate;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				// A later assignment replaces the earlier one under AfterRowUpdate; only the
				// latest string is kept.
				ViewState["AfterRowUpdate"] = value;
			}
		}


		/// <summary>
		/// Event fired before a row is updated
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, rowId"),
			LocalizedDescription("LD_ClientSideEvents_P_BeforeRowUpdateHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string BeforeRowUpdateHandler
		{
			// The key BeforeRowUpdate is distinct from AfterRowUpdate. Setting the before value
			// therefore never overwrites the after value, even though both list gridName and
			// rowId. When unset, it reads as an empty string.
			get
			{	
				object objBeforeRowUpdate = ViewState["BeforeRowUpdate"];
				if (objBeforeRowUpdate != null)
				{
					return (string) objBeforeRowUpdate;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["BeforeRowUpdate"] = value;
			}
		}


		/// <summary>
		/// Returns the contents of the xmlHttp response
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, rowId, gridResponse"),
			LocalizedDescription("LD_ClientSideEvents_P_XmlHTTPResponse"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string XmlHTTPResponseHandler
		{
			// Kept under XmlHTTPResponse, the property name less Handler. Its attribute lists
			// three names, gridName, rowId and gridResponse, one more than the row update
			// properties above.
			get
			{	
				object objXmlHTTPResponse = ViewState["XmlHTTPResponse"];
				if (objXmlHTTPResponse != null)
				{
					return (string) objXmlHTTPResponse;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				// CopyFrom writes this value near the end of its list. Because every key differs,
				// that position has no effect on the result.
				ViewState["XmlHTTPResponse"] = value;
			}
		}


		/// <summary>
		/// Event fired after a cells value is modified
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, cellId"),
			LocalizedDescription("LD_ClientSideEvents_P_AfterCellUpdateHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string AfterCellUpdateHandler
		{
			// Stored under AfterCellUpdate, with gridName and cellId as its attribute list.
			// Example: after AfterCellUpdateHandler = "x", a read returns "x"; after
			// AfterCellUpdateHandler = null, a read returns "" because of the null test below.
			get
			{	
				object objAfterCellUpdate = ViewState["AfterCellUpdate"];
				if (objAfterCellUpdate != null)
				{
					return (string) objAfterCellUpdate;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["AfterCellUpdate"] = value;
			}
		}


		/// <summary>
		/// Event fired after a column is moved by the user
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, columnId"),
			LocalizedDescription("LD_ClientSideEvents_P_AfterColumnMove"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string AfterColumnMoveHandler
		{
			// Stored under AfterColumnMove. It shares the gridName and columnId list with
			// BeforeColumnMoveHandler but uses a separate key, so the two values never collide.
			get
			{	
				object objAfterColumnMove = ViewState["AfterColumnMove"];
				if (objAfterColumnMove != null)
				{
					return (string) objAfterColumnMove;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["AfterColumnMove"] = value;
			}
		}


		/// <summary>
		/// Event fired after a column changes size
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, columnId, width"),
			LocalizedDescription("LD_ClientSideEvents_P_AfterColumnSizeChangeHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string AfterColumnSizeChangeHandler
		{
			// Stored under AfterColumnSizeChange. Its attribute adds width after gridName and
			// columnId, giving three names in all, the same list as BeforeColumnSizeChangeHandler.
			get
			{	
				object objAfterColumnSizeChange = ViewState["AfterColumnSizeChange"];
				if (objAfterColumnSizeChange != null)
				{
					return (string) objAfterColumnSizeChange;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				// Only this one key is written; the column move keys stay as they were.
				ViewState["AfterColumnSizeChange"] = value;
			}
		}


		/// <summary>
		/// Event fired after a cell enters edit mode
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, cellId"),
			LocalizedDescription("LD_ClientSideEvents_P_AfterEnterEditModeHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string AfterEnterEditModeHandler
		{
			// Stored under AfterEnterEditMode, with gridName and cellId listed. When nothing has
			// been assigned, the read falls through to string.Empty.
			get
			{	
				object objAfterEnterEditMode = ViewState["AfterEnterEditMode"];
				if (objAfterEnterEditMode != null)
				{
					return (string) objAfterEnterEditMode;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["AfterEnterEditMode"] = value;
			}
		}


		/// <summary>
		/// Event fired after a cell exits edit mode
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, cellId"),
			LocalizedDescription("LD_ClientSideEvents_P_AfterExitEditModeHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string AfterExitEditModeHandler
		{
			// Stored under AfterExitEditMode. Its attribute lists gridName and cellId, whereas
			// BeforeExitEditModeHandler adds newValue as a third name.
			get
			{	
				object objAfterExitEditMode = ViewState["AfterExitEditMode"];
				if (objAfterExitEditMode != null)
				{
					return (string) objAfterExitEditMode;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["AfterExitEditMode"] = value;
			}
		}


		/// <summary>
		/// Event fired after a row is activated by the user
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, rowId"),
			LocalizedDescription("LD_ClientSideEvents_P_AfterRowActivateHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string AfterRowActivateHandler
		{
			// Stored under AfterRowActivate, with gridName and rowId listed. Getter and setter
			// both use that literal, so a value written here reads back here.
			get
			{	
				object objAfterRowActivate = ViewState["AfterRowActivate"];
				if (objAfterRowActivate != null)
				{
					return (string) objAfterRowActivate;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["AfterRowActivate"] = value;
			}
		}


		/// <summary>
		/// Event fired after a row is collapsed
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, rowId"),
			LocalizedDescription("LD_ClientSideEvents_P_AfterRowCollapsedHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string AfterRowCollapsedHandler
		{
			// Stored under AfterRowCollapsed. Its before counterpart uses BeforeRowCollapsed, so
			// each value survives changes to the other.
			get
			{	
				object objAfterRowCollapsed = ViewState["AfterRowCollapsed"];
				if (objAfterRowCollapsed != null)
				{
					return (string) objAfterRowCollapsed;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				// An empty string assigned here reads back as "", which cannot be told apart from
				// a property that was never set.
				ViewState["AfterRowCollapsed"] = value;
			}
		}


		/// <summary>
		/// Event fired after a row is deleted
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, rowId"),
			LocalizedDescription("LD_ClientSideEvents_P_AfterRowDeletedHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string AfterRowDeletedHandler
		{
			// Stored under AfterRowDeleted, with gridName and rowId listed. Like every getter
			// here, it returns "" rather than null when the key has no value.
			get
			{	
				object objAfterRowDeleted = ViewState["AfterRowDeleted"];
				if (objAfterRowDeleted != null)
				{
					return (string) objAfterRowDeleted;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["AfterRowDeleted"] = value;
			}
		}


		/// <summary>
		/// Event fired after the row template is closed
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, rowId, bSaveChanges"),
			LocalizedDescription("LD_ClientSideEvents_P_AfterRowTemplateClose"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string AfterRowTemplateCloseHandler
		{
			// Stored under AfterRowTemplateClose. It lists gridName, rowId and bSaveChanges, the
			// same three names as BeforeRowTemplateCloseHandler, yet the separate keys keep the
			// two values apart.
			get
			{	
				object objAfterRowTemplateClose = ViewState["AfterRowTemplateClose"];
				if (objAfterRowTemplateClose != null)
				{
					return (string) objAfterRowTemplateClose;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["AfterRowTemplateClose"] = value;
			}
		}


		/// <summary>
		/// Event fired after the row template is open
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, rowId"),
			LocalizedDescription("LD_ClientSideEvents_P_AfterRowTemplateOpen"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string AfterRowTemplateOpenHandler
		{
			// Stored under AfterRowTemplateOpen with two names, gridName and rowId.
			// BeforeRowTemplateOpenHandler lists templateId as a third.
			get
			{	
				object objAfterRowTemplateOpen = ViewState["AfterRowTemplateOpen"];
				if (objAfterRowTemplateOpen != null)
				{
					return (string) objAfterRowTemplateOpen;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				// Assigning here leaves the AfterRowTemplateClose key untouched, even though the
				// names are alike.
				ViewState["AfterRowTemplateOpen"] = value;
			}
		}


		/// <summary>
		/// Event is fired after a row is expanded
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, rowId"),
			LocalizedDescription("LD_ClientSideEvents_P_AfterRowExpandedHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string AfterRowExpandedHandler
		{
			// Stored under AfterRowExpanded, with gridName and rowId listed. An unset value reads
			// as "".
			get
			{	
				object objAfterRowExpanded = ViewState["AfterRowExpanded"];
				if (objAfterRowExpanded != null)
				{
					return (string) objAfterRowExpanded;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["AfterRowExpanded"] = value;
			}
		}


		/// <summary>
		/// Event fired after a row is inserted
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, rowId, index"),
			LocalizedDescription("LD_ClientSideEvents_P_AfterRowInsertHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string AfterRowInsertHandler
		{
			// Stored under AfterRowInsert. Its attribute lists gridName, rowId and index, while
			// BeforeRowInsertHandler also lists parentRowId, for four names.
			get
			{	
				object objAfterRowInsert = ViewState["AfterRowInsert"];
				if (objAfterRowInsert != null)
				{
					return (string) objAfterRowInsert;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["AfterRowInsert"] = value;
			}
		}


		/// <summary>
		/// Event fired after a row changes size	
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, rowId, height"),
			LocalizedDescription("LD_ClientSideEvents_P_AfterRowSizeChangeHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string AfterRowSizeChangeHandler
		{
			// Stored under AfterRowSizeChange with gridName, rowId and height. The before property
			// lists only gridName and rowId.
			get
			{	
				object objAfterRowSizeChange = ViewState["AfterRowSizeChange"];
				if (objAfterRowSizeChange != null)
				{
					return (string) objAfterRowSizeChange;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["AfterRowSizeChange"] = value;
			}
		}


		/// <summary>
		/// Event fired after selection changes
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, id"),
			LocalizedDescription("LD_ClientSideEvents_P_AfterSelectChangeHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string AfterSelectChangeHandler
		{
			// Stored under AfterSelectChange. Its list uses the generic name id instead of rowId
			// or cellId, as does BeforeSelectChangeHandler.
			get
			{	
				object objAfterSelectChange = ViewState["AfterSelectChange"];
				if (objAfterSelectChange != null)
				{
					return (string) objAfterSelectChange;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				// The value is written as given. A later CopyFrom from another instance replaces
				// it, even with "" if the source never set this property.
				ViewState["AfterSelectChange"] = value;
			}
		}


		/// <summary>
		/// Event fired after a column is sorted
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, columnId"),
			LocalizedDescription("LD_ClientSideEvents_P_AfterSortColumnHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string AfterSortColumnHandler
		{
			// Stored under AfterSortColumn, with gridName and columnId listed. Example: set to "s"
			// and it reads back "s"; CopyFrom then carries "s" into the target's AfterSortColumn
			// key.
			get
			{	
				object objAfterSortColumn = ViewState["AfterSortColumn"];
				if (objAfterSortColumn != null)
				{
					return (string) objAfterSortColumn;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["AfterSortColumn"] = value;
			}
		}




		/// <summary>
		/// Event fired before the value in a cell is changed
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, cellId"),
			LocalizedDescription("LD_ClientSideEvents_P_BeforeCellChangeHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string BeforeCellChangeHandler
		{
			// Stored under BeforeCellChange. It is separate from CellChangeHandler, whose key is
			// CellChange, so the two are set independently though both list gridName and cellId.
			get
			{	
				object objBeforeCellChange = ViewState["BeforeCellChange"];
				if (objBeforeCellChange != null)
				{
					return (string) objBeforeCellChange;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["BeforeCellChange"] = value;
			}
		}


		/// <summary>
		/// Event fired before a cell is updated	
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, cellId, value"),
			LocalizedDescription("LD_ClientSideEvents_P_BeforeCellUpdateHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string BeforeCellUpdateHandler
		{
			// Stored under BeforeCellUpdate. Its attribute lists gridName, cellId and value, one
			// name more than AfterCellUpdateHandler.
			get
			{	
				object objBeforeCellUpdate = ViewState["BeforeCellUpdate"];
				if (objBeforeCellUpdate != null)
				{
					return (string) objBeforeCellUpdate;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				// Writing replaces only the BeforeCellUpdate entry; the AfterCellUpdate entry is
				// left alone.
				ViewState["BeforeCellUpdate"] = value;
			}
		}


		/// <summary>
		/// Event fired before a column is moved by the user
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, columnId"),
			LocalizedDescription("LD_ClientSideEvents_P_BeforeColumnMove"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string BeforeColumnMoveHandler
		{
			// Stored under BeforeColumnMove, with gridName and columnId listed. ColumnDragHandler
			// uses a key of its own, so setting this property does not change it.
			get
			{	
				object objBeforeColumnMove = ViewState["BeforeColumnMove"];
				if (objBeforeColumnMove != null)
				{
					return (string) objBeforeColumnMove;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["BeforeColumnMove"] = value;
			}
		}


		/// <summary>
		/// Event fired before a column changes size
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, columnId, width"),
			LocalizedDescription("LD_ClientSideEvents_P_BeforeColumnSizeChangeHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string BeforeColumnSizeChangeHandler
		{
			// Stored under BeforeColumnSizeChange, listing gridName, columnId and width, the same
			// as its after counterpart.
			get
			{	
				object objBeforeColumnSizeChange = ViewState["BeforeColumnSizeChange"];
				if (objBeforeColumnSizeChange != null)
				{
					return (string) objBeforeColumnSizeChange;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["BeforeColumnSizeChange"] = value;
			}
		}


		/// <summary>
		/// Event fired before a cell enters edit mode	
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, cellId"),
			LocalizedDescription("LD_ClientSideEvents_P_BeforeEnterEditModeHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string BeforeEnterEditModeHandler
		{
			// Stored under BeforeEnterEditMode, listing gridName and cellId. When unset, it reads
			// as "".
			get
			{	
				object objBeforeEnterEditMode = ViewState["BeforeEnterEditMode"];
				if (objBeforeEnterEditMode != null)
				{
					return (string) objBeforeEnterEditMode;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["BeforeEnterEditMode"] = value;
			}
		}


		/// <summary>
		/// Event fired before a cell exits edit mode	
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, cellId, newValue"),
			LocalizedDescription("LD_ClientSideEvents_P_BeforeExitEditModeHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string BeforeExitEditModeHandler
		{
			// Stored under BeforeExitEditMode. Its attribute lists gridName, cellId and newValue,
			// three names against two for AfterExitEditModeHandler.
			get
			{	
				object objBeforeExitEditMode = ViewState["BeforeExitEditMode"];
				if (objBeforeExitEditMode != null)
				{
					return (string) objBeforeExitEditMode;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				// The assigned string goes straight into ViewState; no check ties it to the edit
				// mode keys around it.
				ViewState["BeforeExitEditMode"] = value;
			}
		}


		/// <summary>
		/// Event fired before a row is activated by the user
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, rowId"),
			LocalizedDescription("LD_ClientSideEvents_P_BeforeRowActivateHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string BeforeRowActivateHandler
		{
			// Stored under BeforeRowActivate, listing gridName and rowId. Getter and setter use
			// the same literal, so round trips hold.
			get
			{	
				object objBeforeRowActivate = ViewState["BeforeRowActivate"];
				if (objBeforeRowActivate != null)
				{
					return (string) objBeforeRowActivate;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["BeforeRowActivate"] = value;
			}
		}


		/// <summary>
		/// Event fired before a row is collapse
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, rowId"),
			LocalizedDescription("LD_ClientSideEvents_P_BeforeRowCollapsedHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string BeforeRowCollapsedHandler
		{
			// Stored under BeforeRowCollapsed, kept apart from AfterRowCollapsed. An unset value
			// reads as "".
			get
			{	
				object objBeforeRowCollapsed = ViewState["BeforeRowCollapsed"];
				if (objBeforeRowCollapsed != null)
				{
					return (string) objBeforeRowCollapsed;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["BeforeRowCollapsed"] = value;
			}
		}


		/// <summary>
		/// Event fired before a row is deleted
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, rowId"),
			LocalizedDescription("LD_ClientSideEvents_P_BeforeRowDeletedHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string BeforeRowDeletedHandler
		{
			// Stored under BeforeRowDeleted, listing gridName and rowId. The null test below makes
			// a key written with null read as "".
			get
			{	
				object objBeforeRowDeleted = ViewState["BeforeRowDeleted"];
				if (objBeforeRowDeleted != null)
				{
					return (string) objBeforeRowDeleted;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["BeforeRowDeleted"] = value;
			}
		}


		/// <summary>
		/// Event fired before the row template is closed
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, rowId, bSaveChanges"),
			LocalizedDescription("LD_ClientSideEvents_P_BeforeRowTemplateClose"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string BeforeRowTemplateCloseHandler
		{
			// Stored under BeforeRowTemplateClose. It shares the three-name list gridName, rowId
			// and bSaveChanges with AfterRowTemplateCloseHandler.
			get
			{	
				object objBeforeRowTemplateClose = ViewState["BeforeRowTemplateClose"];
				if (objBeforeRowTemplateClose != null)
				{
					return (string) objBeforeRowTemplateClose;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["BeforeRowTemplateClose"] = value;
			}
		}


		/// <summary>
		/// Event fired before the row template is opened
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, rowId, templateId"),
			LocalizedDescription("LD_ClientSideEvents_P_BeforeRowTemplateOpen"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string BeforeRowTemplateOpenHandler
		{
			// Stored under BeforeRowTemplateOpen. Its attribute adds templateId after gridName and
			// rowId, the only list in this class with that name.
			get
			{	
				object objBeforeRowTemplateOpen = ViewState["BeforeRowTemplateOpen"];
				if (objBeforeRowTemplateOpen != null)
				{
					return (string) objBeforeRowTemplateOpen;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				// Only the BeforeRowTemplateOpen entry changes; the close and after template keys
				// keep their values.
				ViewState["BeforeRowTemplateOpen"] = value;
			}
		}


		/// <summary>
		/// Event fired before a row is expanded
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, rowId"),
			LocalizedDescription("LD_ClientSideEvents_P_BeforeRowExpandedHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string BeforeRowExpandedHandler
		{
			// Stored under BeforeRowExpanded, listing gridName and rowId. When nothing is stored,
			// the getter returns string.Empty.
			get
			{	
				object objBeforeRowExpanded = ViewState["BeforeRowExpanded"];
				if (objBeforeRowExpanded != null)
				{
					return (string) objBeforeRowExpanded;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["BeforeRowExpanded"] = value;
			}
		}


		/// <summary>
		/// Event fired before a row is inserted
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, parentRowId, rowId, index"),
			LocalizedDescription("LD_ClientSideEvents_P_BeforeRowInsertHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string BeforeRowInsertHandler
		{
			// Stored under BeforeRowInsert. Its four-name list, gridName, parentRowId, rowId and
			// index, is the longest of the row properties.
			get
			{	
				object objBeforeRowInsert = ViewState["BeforeRowInsert"];
				if (objBeforeRowInsert != null)
				{
					return (string) objBeforeRowInsert;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["BeforeRowInsert"] = value;
			}
		}


		/// <summary>
		/// Event fired before a row changes size
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, rowId"),
			LocalizedDescription("LD_ClientSideEvents_P_BeforeRowSizeChangeHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string BeforeRowSizeChangeHandler
		{
			// Stored under BeforeRowSizeChange. It lists only gridName and rowId, while
			// AfterRowSizeChangeHandler also lists height.
			get
			{	
				object objBeforeRowSizeChange = ViewState["BeforeRowSizeChange"];
				if (objBeforeRowSizeChange != null)
				{
					return (string) objBeforeRowSizeChange;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["BeforeRowSizeChange"] = value;
			}
		}


		/// <summary>
		/// Event fired before selection changes
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, id"),
			LocalizedDescription("LD_ClientSideEvents_P_BeforeSelectChangeHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string BeforeSelectChangeHandler
		{
			// Stored under BeforeSelectChange and, like its after counterpart, lists gridName and
			// id.
			get
			{	
				object objBeforeSelectChange = ViewState["BeforeSelectChange"];
				if (objBeforeSelectChange != null)
				{
					return (string) objBeforeSelectChange;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				// After this write, a read returns the same string, or "" if null was written.
				ViewState["BeforeSelectChange"] = value;
			}
		}


		/// <summary>
		/// Event fired before a column is sorted
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, columnId"),
			LocalizedDescription("LD_ClientSideEvents_P_BeforeSortColumnHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string BeforeSortColumnHandler
		{
			// Getter and setter here use one identical key literal, so a value written through
			// this property reads back through it. Keep both literals in step if either is edited,
			// since CopyFrom relies on this round trip. It lists gridName and columnId.
			get
			{	
				object objBeforeSortColumn = ViewState["eforeSortColumn"];
				if (objBeforeSortColumn != null)
				{
					return (string) objBeforeSortColumn;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["eforeSortColumn"] = value;
			}
		}

		
		/// <summary>
		/// Event fired when a user clicks on a cell button
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, cellId"),
			LocalizedDescription("LD_ClientSideEvents_P_ClickCellButtonHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string ClickCellButtonHandler
		{
			// Stored under ClickCellButton, which puts the words in a different order from the
			// property name, so search ViewState by that key, not by the property name. It lists
			// gridName and cellId.
			get
			{	
				object objClickCellButton = ViewState["ClickCellButton"];
				if (objClickCellButton != null)
				{
					return (string) objClickCellButton;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["ClickCellButton"] = value;
			}
		}


		/// <summary>
		/// Event fired when the value in a cell is changed
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, cellId"),
			LocalizedDescription("LD_ClientSideEvents_P_CellChangeHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string CellChangeHandler
		{
			// Stored under CellChange, separate from BeforeCellChange. Both list gridName and
			// cellId.
			get
			{	
				object objCellChange = ViewState["CellChange"];
				if (objCellChange != null)
				{
					return (string) objCellChange;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				// Assigning here leaves the CellClick and ClickCellButton keys untouched.
				ViewState["CellChange"] = value;
			}
		}


		/// <summary>
		/// Event fired when a user clicks a cell
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, cellId, button"),
			LocalizedDescription("LD_ClientSideEvents_P_CellClickHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string CellClickHandler
		{
			// Stored under CellClick. Its attribute lists gridName, cellId and button, adding
			// button to the pair used by the other cell properties.
			get
			{	
				object objCellClick = ViewState["CellClick"];
				if (objCellClick != null)
				{
					return (string) objCellClick;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["CellClick"] = value;
			}
		}


		/// <summary>
		/// Event fired when a user drags a column
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, columnId, insertBeforeColumnId"),
			LocalizedDescription("LD_ClientSideEvents_P_ColumnDragHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string ColumnDragHandler
		{
			// Stored under ColumnDrag. Its attribute lists gridName, columnId and
			// insertBeforeColumnId, the only list in this class with a second column name.
			get
			{	
				object objColumnDrag = ViewState["ColumnDrag"];
				if (objColumnDrag != null)
				{
					return (string) objColumnDrag;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["ColumnDrag"] = value;
			}
		}


		/// <summary>
		/// Event fired when a user clicks a columns header
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, columnId, button"),
			LocalizedDescription("LD_ClientSideEvents_P_ColumnHeaderClickHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string ColumnHeaderClickHandler
		{
			// Stored under ColumnHeaderClick, listing gridName, columnId and button, the column
			// form of the CellClickHandler list.
			get
			{	
				object objColumnHeaderClick = ViewState["ColumnHeaderClick"];
				if (objColumnHeaderClick != null)
				{
					return (string) objColumnHeaderClick;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				// The write replaces any earlier ColumnHeaderClick value; only the latest is kept.
				ViewState["ColumnHeaderClick"] = value;
			}
		}


		/// <summary>
		/// Event fired when a user double clicks a cell
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, cellId"),
			LocalizedDescription("LD_ClientSideEvents_P_DblClickHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string DblClickHandler
		{
			// Stored under DblClick, listing gridName and cellId without button, unlike
			// CellClickHandler. An unset value reads as "".
			get
			{	
				object objDblClick = ViewState["DblClick"];
				if (objDblClick != null)
				{
					return (string) objDblClick;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["DblClick"] = value;
			}
		}


		/// <summary>
		/// Event fired when a key is pressed while a cell is in edit mode
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, cellId, key"),
			LocalizedDescription("LD_ClientSideEvents_P_EditKeyDownHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string EditKeyDownHandler
		{
			// Stored under EditKeyDown, listing gridName, cellId and key. It is kept apart from
			// KeyDownHandler, which stores under KeyDown, so the edit-mode and non-edit-mode
			// values are set separately.
			get
			{	
				object objEditKeyDown = ViewState["EditKeyDown"];
				if (objEditKeyDown != null)
				{
					return (string) objEditKeyDown;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["EditKeyDown"] = value;
			}
		}


		  /// <summary>
		/// Event fired when a key is released while a cell is in edit mode
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, cellId, key"),
			LocalizedDescription("LD_ClientSideEvents_P_EditKeyUpHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string EditKeyUpHandler
		{
			// Stored under EditKeyUp with the same three names as EditKeyDownHandler. The keys
			// differ, so each value is set on its own.
			get
			{	
				object objEditKeyUp = ViewState["EditKeyUp"];
				if (objEditKeyUp != null)
				{
					return (string) objEditKeyUp;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				// Writing here does not touch the EditKeyDown key.
				ViewState["EditKeyUp"] = value;
			}
		}


		/// <summary>
		/// Event fired when a user clicks on the corner image
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName"),
			LocalizedDescription("LD_ClientSideEvents_P_GridCornerImageClickHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string GridCornerImageClickHandler
		{
			// Stored under GridCornerImageClick. Its attribute lists only gridName, like
			// InitializeLayoutHandler and AfterXmlHttpResponseProcessed.
			get
			{	
				object objGridCornerImageClick = ViewState["GridCornerImageClick"];
				if (objGridCornerImageClick != null)
				{
					return (string) objGridCornerImageClick;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["GridCornerImageClick"] = value;
			}
		}


		/// <summary>
		/// Event is fired when the layout of the grid is initialized
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName"),
			LocalizedDescription("LD_ClientSideEvents_P_InitializeLayoutHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string InitializeLayoutHandler
		{
			// Stored under InitializeLayout, listing just gridName. An unset value reads as "".
			get
			{	
				object objInitializeLayout = ViewState["InitializeLayout"];
				if (objInitializeLayout != null)
				{
					return (string) objInitializeLayout;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["InitializeLayout"] = value;
			}
		}


		/// <summary>
		/// Event is fired when a row is initialized
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, rowId"),
			LocalizedDescription("LD_ClientSideEvents_P_InitializeRowHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string InitializeRowHandler
		{
			// Stored under InitializeRow, listing gridName and rowId. It is separate from the
			// InitializeLayout key.
			get
			{	
				object objInitializeRow = ViewState["InitializeRow"];
				if (objInitializeRow != null)
				{
					return (string) objInitializeRow;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				// Only the InitializeRow entry changes on assignment.
				ViewState["InitializeRow"] = value;
			}
		}
	
            
		/// <summary>
		/// Event fired when a key is pressed a cell is not in edit mode
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, cellId, key"),
			LocalizedDescription("LD_ClientSideEvents_P_KeyDownHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string KeyDownHandler
		{
			// Stored under KeyDown, listing gridName, cellId and key. It is distinct from
			// EditKeyDown, so assigning one leaves the other as it was.
			get
			{	
				object objKeyDown = ViewState["KeyDown"];
				if (objKeyDown != null)
				{
					return (string) objKeyDown;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["KeyDown"] = value;
			}
		}


		/// <summary>
		/// Event fired when a key is released when a cell is not in edit mode
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, cellId, key"),
			LocalizedDescription("LD_ClientSideEvents_P_KeyUpHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string KeyUpHandler
		{
			// Stored under KeyUp with gridName, cellId and key. A missing entry reads as
			// string.Empty.
			get
			{	
				object objKeyUp = ViewState["KeyUp"];
				if (objKeyUp != null)
				{
					return (string) objKeyUp;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["KeyUp"] = value;
			}
		}


		/// <summary>
		/// Event fired when the mouse has been pressed
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, id, button"),
			LocalizedDescription("LD_ClientSideEvents_P_MouseDownHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string MouseDownHandler
		{
			// Stored under MouseDown. Its attribute lists gridName, id and button, the same three
			// names as MouseUpHandler.
			get
			{	
				object objMouseDown = ViewState["MouseDown"];
				if (objMouseDown != null)
				{
					return (string) objMouseDown;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				// Writing replaces only MouseDown; MouseUp keeps its value.
				ViewState["MouseDown"] = value;
			}
		}


		/// <summary>
		/// Event fired when the mouse is moved over an object
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, id, objectType"),
			LocalizedDescription("LD_ClientSideEvents_P_MouseOverHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string MouseOverHandler
		{
			// Stored under MouseOver. It lists gridName, id and objectType, where the down and up
			// properties list button instead of objectType.
			get
			{	
				object objMouseOver = ViewState["MouseOver"];
				if (objMouseOver != null)
				{
					return (string) objMouseOver;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["MouseOver"] = value;
			}
		}


		/// <summary>
		/// Event fired when the mouse is moved away from an object
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, id, objectType"),
			LocalizedDescription("LD_ClientSideEvents_P_MouseOutHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string MouseOutHandler
		{
			// Stored under MouseOut, with the same three names as MouseOverHandler but a key of
			// its own.
			get
			{	
				object objMouseOut = ViewState["MouseOut"];
				if (objMouseOut != null)
				{
					return (string) objMouseOut;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["MouseOut"] = value;
			}
		}


		/// <summary>
		/// Event fired when the mouse is released
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, id, button"),
			LocalizedDescription("LD_ClientSideEvents_P_MouseUpHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string MouseUpHandler
		{
			// Stored under MouseUp, listing gridName, id and button. An unset value reads as "".
			get
			{	
				object objMouseUp = ViewState["MouseUp"];
				if (objMouseUp != null)
				{
					return (string) objMouseUp;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["MouseUp"] = value;
			}
		}


		/// <summary>
		/// Event fired when a user clicks on the row selector
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, rowId, button"),
			LocalizedDescription("LD_ClientSideEvents_P_RowSelectorClickHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string RowSelectorClickHandler
		{
			// Stored under RowSelectorClick, listing gridName, rowId and button, the row form of
			// the CellClickHandler list.
			get
			{	
				object objRowSelectorClick = ViewState["RowSelectorClick"];
				if (objRowSelectorClick != null)
				{
					return (string) objRowSelectorClick;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				// The assigned string replaces any previous RowSelectorClick value.
				ViewState["RowSelectorClick"] = value;
			}
		}


		/// <summary>
		/// Event fired when cells have been updated within a template
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, controlId, cellId"),
			LocalizedDescription("LD_ClientSideEvents_P_TemplateUpdateCellsHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string TemplateUpdateCellsHandler
		{
			// Stored under TemplateUpdateCells. It lists gridName, controlId and cellId, and
			// shares its first three names with TemplateUpdateControlsHandler.
			get
			{	
				object objTemplateUpdateCells = ViewState["TemplateUpdateCells"];
				if (objTemplateUpdateCells != null)
				{
					return (string) objTemplateUpdateCells;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["TemplateUpdateCells"] = value;
			}
		}


		/// <summary>
		/// Event used to modify the contents of a control within a cell template before the control is rendered
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, controlId, cellId, value"),
			LocalizedDescription("LD_ClientSideEvents_P_TemplateUpdateControlsHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string TemplateUpdateControlsHandler
		{
			// Stored under TemplateUpdateControls. Its attribute adds value after gridName,
			// controlId and cellId, for four names.
			get
			{	
				object objTemplateUpdateControls = ViewState["TemplateUpdateControls"];
				if (objTemplateUpdateControls != null)
				{
					return (string) objTemplateUpdateControls;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				// Writing here leaves the TemplateUpdateCells key unchanged, even though the names
				// are alike.
				ViewState["TemplateUpdateControls"] = value;
			}
		}


		/// <summary>
		/// Event fired when the selection changes within a ValueList that is currently in edit mode
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, selectId, cellId"),
			LocalizedDescription("LD_ClientSideEvents_P_ValueListSelChangeHandler"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string ValueListSelChangeHandler
		{
			// Stored under ValueListSelChange, listing gridName, selectId and cellId, the only
			// list here with selectId.
			get
			{	
				object objValueListSelChange = ViewState["ValueListSelChange"];
				if (objValueListSelChange != null)
				{
					return (string) objValueListSelChange;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				ViewState["ValueListSelChange"] = value;
			}
		}


		/// <summary>
		/// Event inserted into the XmlHttp request when an XmlVirtualScroll event occurs
		/// Important:  An event processing the response to the XmlVirtualScroll event must be set in order to perform any actions when there is a scroll
		/// </summary>
        [
            Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ),
			ClientSideEventArgumentsAttribute("gridName, topRowNo"),
			LocalizedDescription("LD_ClientSideEvents_P_XmlVirtualScroll"),
			SwitchToDesignView(true),
			DefaultValue(""),
			NotifyParentProperty(true)
        ]
        public string XmlVirtualScrollHandler
		{
			// Stored under XmlVirtualScroll, listing gridName and topRowNo. Nothing in this class
			// links it to XmlHTTPResponseHandler: each has its own key and is set on its own.
			get
			{	
				object objXmlVirtualScroll = ViewState["XmlVirtualScroll"];
				if (objXmlVirtualScroll != null)
				{
					return(string) objXmlVirtualScroll;
				}
				else
				{
					return string.Empty;
				}
	
			}
			set
			{
				// The value is stored as given; as with every setter here, nothing is checked.
				ViewState["XmlVirtualScroll"] = value;
			}
		}


        #endregion Events

		/// <summary>
		/// Overrides the object default, which would give the type name. Formatting an instance,
		/// for example with string.Format or in a property grid cell, therefore shows no text.
		/// </summary>
		public override string ToString()
		{
			return "";
		}
		
		#region CopyFrom

		/// <summary>
		/// Copies every one of the 58 properties from passin into this instance and returns this,
		/// so a call can be chained, as in target.CopyFrom(source).CellClickHandler. Values pass
		/// through getters, so an unset property on passin arrives as "" and overwrites whatever
		/// this instance held. Example: this.CellClickHandler is "f" and passin never set it; after
		/// the copy it reads "".
		/// </summary>
		public ClientSideEvents CopyFrom(ClientSideEvents passin)
		{
			// Copying onto itself would only write each key back with its own value, so it returns
			// at once. A null passin is not checked and fails with NullReferenceException at the
			// first property read below.
			if ( passin == this ) return this;

			// The order of these assignments does not matter: each line reads one key on passin
			// and writes the same key here, and all 58 keys differ.
			this.AfterCellUpdateHandler = passin.AfterCellUpdateHandler;
			this.AfterColumnMoveHandler = passin.AfterColumnMoveHandler;
			this.AfterColumnSizeChangeHandler = passin.AfterColumnSizeChangeHandler;
			this.AfterEnterEditModeHandler = passin.AfterEnterEditModeHandler;
			this.AfterExitEditModeHandler = passin.AfterExitEditModeHandler;
			this.AfterRowActivateHandler = passin.AfterRowActivateHandler;
			this.AfterRowCollapsedHandler = passin.AfterRowCollapsedHandler;
			this.AfterRowDeletedHandler = passin.AfterRowDeletedHandler;
			// Template close and open are copied as separate lines because they use separate keys;
			// dropping either would leave that value unchanged in the target.
			this.AfterRowTemplateCloseHandler = passin.AfterRowTemplateCloseHandler;
			this.AfterRowTemplateOpenHandler = passin.AfterRowTemplateOpenHandler;
			this.AfterRowExpandedHandler = passin.AfterRowExpandedHandler;
			this.AfterRowInsertHandler = passin.AfterRowInsertHandler;
			this.AfterRowSizeChangeHandler = passin.AfterRowSizeChangeHandler;
			this.AfterSelectChangeHandler = passin.AfterSelectChangeHandler;
			this.BeforeCellChangeHandler = passin.BeforeCellChangeHandler;
			this.BeforeCellUpdateHandler = passin.BeforeCellUpdateHandler;
			this.BeforeColumnMoveHandler = passin.BeforeColumnMoveHandler;
			this.BeforeColumnSizeChangeHandler = passin.BeforeColumnSizeChangeHandler;
			this.BeforeEnterEditModeHandler = passin.BeforeEnterEditModeHandler;
			this.BeforeExitEditModeHandler = passin.BeforeExitEditModeHandler;
			this.BeforeRowActivateHandler = passin.BeforeRowActivateHandler;
			this.BeforeRowCollapsedHandler = passin.BeforeRowCollapsedHandler;
			this.BeforeRowDeletedHandler = passin.BeforeRowDeletedHandler;
			this.BeforeRowTemplateCloseHandler = passin.BeforeRowTemplateCloseHandler;
			this.BeforeRowTemplateOpenHandler = passin.BeforeRowTemplateOpenHandler;
			this.BeforeRowExpandedHandler = passin.BeforeRowExpandedHandler;
			this.BeforeRowInsertHandler = passin.BeforeRowInsertHandler;
			this.BeforeRowSizeChangeHandler = passin.BeforeRowSizeChangeHandler;
			this.BeforeSelectChangeHandler = passin.BeforeSelectChangeHandler;
			// The list is not alphabetical. A new property needs its own line anywhere in this
			// block, or copies will leave it out and the target keeps its old value.
			this.DblClickHandler = passin.DblClickHandler;
			this.EditKeyDownHandler = passin.EditKeyDownHandler;
			this.EditKeyUpHandler = passin.EditKeyUpHandler;
			this.GridCornerImageClickHandler = passin.GridCornerImageClickHandler;
			this.CellChangeHandler = passin.CellChangeHandler;
			this.CellClickHandler = passin.CellClickHandler;
			this.ClickCellButtonHandler = passin.ClickCellButtonHandler;
			this.ColumnDragHandler = passin.ColumnDragHandler;
			this.ColumnHeaderClickHandler = passin.ColumnHeaderClickHandler;
			this.InitializeLayoutHandler = passin.InitializeLayoutHandler;
			this.InitializeRowHandler = passin.InitializeRowHandler;
			this.KeyDownHandler = passin.KeyDownHandler;
			this.KeyUpHandler = passin.KeyUpHandler;
			this.MouseDownHandler = passin.MouseDownHandler;
			this.MouseOverHandler = passin.MouseOverHandler;
			this.MouseOutHandler = passin.MouseOutHandler;
			this.MouseUpHandler = passin.MouseUpHandler;
			this.RowSelectorClickHandler = passin.RowSelectorClickHandler;
			this.TemplateUpdateCellsHandler = passin.TemplateUpdateCellsHandler;
			this.TemplateUpdateControlsHandler = passin.TemplateUpdateControlsHandler;
			this.ValueListSelChangeHandler = passin.ValueListSelChangeHandler;
			// XmlHTTPResponseHandler and the row update pair come late in the list, yet each is
			// copied just like the others.
			this.XmlHTTPResponseHandler = passin.XmlHTTPResponseHandler;
			this.AfterRowUpdateHandler = passin.AfterRowUpdateHandler;
			this.BeforeRowUpdateHandler = passin.BeforeRowUpdateHandler;
			this.AfterSortColumnHandler = passin.AfterSortColumnHandler;
			// The sort pair is copied through its getter and setter, so whatever key those use
			// internally is used on both instances alike.
			this.BeforeSortColumnHandler = passin.BeforeSortColumnHandler;
			this.XmlVirtualScrollHandler = passin.XmlVirtualScrollHandler;
			// These last two use their full property names as keys, and they are copied the same
			// way as the rest.
			this.AfterXmlHttpResponseProcessed = passin.AfterXmlHttpResponseProcessed;
			this.BeforeXmlHttpRequest = passin.BeforeXmlHttpRequest;
			// Returning this instead of void lets a caller assign and use the updated instance in
			// one expression.
			return this;
		}

		#endregion CopyFrom
		
		private const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	}
}
