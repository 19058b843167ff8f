using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;

using Infragistics.WebUI.Shared.Util;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The UltraGridImageUrls class includes a set of properties that
	/// specify the images, and the locations where images for an
	/// UltraWebGrid are to be found.
	/// </summary>
	public class ImageUrls : IStateManager
	{
		/// <summary>
		/// Default virtual folder for the images. It already ends in "/" because LocalImgPath
		/// appends bare file names straight to the resolved directory.
		/// </summary>
		internal const string imageDirectoryDefault = "/ig_common/Images/";
		internal const string IMG_blankImage				=	"ig_tblBlank.gif";
		internal const string IMG_fixedHeaderOffImage		=	"ig_tblFixedOff.gif";
		internal const string IMG_fixedHeaderOnImage		=	"ig_tblFixedOn.gif";
		internal const string IMG_groupByImage			=	"ig_tblGroupBy.gif";
		internal const string IMG_collapseImage			=	"ig_tblMinus.gif";
		internal const string IMG_newRowImage			=	"ig_tblNewrow.gif";
		internal const string IMG_groupDownArrow			=	"ig_tblPimgDn.gif";
		internal const string IMG_groupUpArrow			=	"ig_tblPimgUp.gif";
		internal const string IMG_expandImage			=	"ig_tblPlus.gif";
		internal const string IMG_sortAscending			=	"ig_tblSortAsc.gif";
		internal const string IMG_sortDescending			=	"ig_tblSortDesc.gif";
		internal const string IMG_currentRowImage		=	"ig_tblTri.gif";
		internal const string IMG_currentEditRowImage	=	"ig_tblTriEdit.gif";
		internal const string IMG_unGroupByImage			=	"ig_tblUnGroupBy.gif";
		
		/// <summary>
		/// These defaults repeat the file names above and feed the DefaultValue attributes. The
		/// getters return them when no value is stored, so a value equal to its default is a stored
		/// value, not an absent one.
		/// </summary>
		internal const string blankImageDefault = IMG_blankImage;
		internal const string fixedHeaderOffImageDefault = IMG_fixedHeaderOffImage;
		internal const string fixedHeaderOnImageDefault = IMG_fixedHeaderOnImage;
		internal const string groupByImageDefault = IMG_groupByImage;
		internal const string collapseImageDefault = IMG_collapseImage;
		internal const string newRowImageDefault = IMG_newRowImage;
		internal const string groupDownArrowDefault = IMG_groupDownArrow;
		internal const string groupUpArrowDefault = IMG_groupUpArrow;
		internal const string expandImageDefault = IMG_expandImage;
		internal const string sortAscendingDefault = IMG_sortAscending;
		internal const string sortDescendingDefault = IMG_sortDescending;
		internal const string currentRowImageDefault = IMG_currentRowImage;
		internal const string currentEditRowImageDefault = IMG_currentEditRowImage;
		internal const string unGroupByImageDefault = IMG_unGroupByImage;
        /// <summary>
        /// Class constructor
        /// </summary>
		public ImageUrls() {}

        /// <summary>
        /// Indicates whether this instance is tracking view state changes.
        /// </summary>
		private bool _isTrackingViewState;

        /// <summary>
        /// A bag of attribute name/value pairs for this instance.
        /// </summary>
		private StateBag _viewState;
		/// <summary>
		/// Owning grid. It may be null: then setters raise no designer notification and
		/// LocalImgPath passes null to the resolver.
		/// </summary>
		internal UltraWebGrid grid = null;

		/// <summary>
		/// Method returns an empty string
		/// </summary>
		/// <returns>An empty string</returns>
		public override string ToString()
		{
			// Returns an empty string whatever the stored paths are.
			return "";
		}

        /// <summary>
        /// Sets the virtual path of the directory containing the 
        /// images.
        /// </summary>
		[DefaultValue(imageDirectoryDefault)]
		[NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		[LocalizedDescription("LD_ImageUrls_P_ImageDirectory")]
		public string ImageDirectory
		{
			get
			{
				// Only values that were set live in the bag. A missing key falls back to the
				// default, which is why clearing the bag in Reset restores every property at once.
				object o = ViewState["ImageDirectory"];
				if(o != null)
					return (string)o;
				return imageDirectoryDefault;
			}
			set
			{
				string s = value;
				// A null value is ignored and the previous directory is kept.
				if (s==null) return;
				// Backslashes become forward slashes so the result can be used as a web path.
				s = s.Replace('\\','/');
				// A non-empty value is given a trailing slash so a file name can be appended, e.g.
				// "images\grid" becomes "images/grid/". An empty string is stored as is and
				// resolves to an empty directory prefix.
				if(s!=null && s.Length>0)
				{
					if(!s.EndsWith("/"))				
						s = GridRendererBase.concat(new System.Text.StringBuilder(),new string[] {s,"/"});
				}
				ViewState["ImageDirectory"] = s;
				// Designer change notification is raised only while the grid is in design mode.
				if (grid != null && grid.IsDesign)
					RaiseComponentChanged();
			}
		}
		/// <summary>
		/// Sets the virutal path of the image used to collapse a grid band.
		/// </summary>
		[DefaultValue(collapseImageDefault)]
		[NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		[LocalizedDescription("LD_ImageUrls_P_CollapseImage")]
		public string CollapseImage
		{
			get
			{
				object o = ViewState["CollapseImage"];
				if(o != null)
					return (string)o;
				return collapseImageDefault;
			}
			set
			{
				string s = value;
				// Image setters only swap backslashes for slashes. Unlike ImageDirectory they add
				// no slash, and empty strings are kept, so LocalImgPath later falls back to the
				// default name.
				s = s.Replace('\\','/');
				ViewState["CollapseImage"] = s;
				if (grid != null && grid.IsDesign)
					RaiseComponentChanged();
			}
		}
		/// <summary>
		/// Values starting with "/", "./", "../" or "~" are resolved on their own and
		/// ImageDirectory is ignored. Anything else, including "sub/a.gif", is taken as relative to
		/// ImageDirectory. A null or empty value is replaced by defImg. Example: "a.gif" with the
		/// default directory gives the resolved "/ig_common/Images/" followed by "a.gif".
		/// </summary>
		internal string LocalImgPath(string img, string defImg)
		{
			if ( img != null )
			{
				if (img.StartsWith("/") || img.StartsWith("./") || img.StartsWith("../") || img.StartsWith("~"))
					return Infragistics.WebUI.Shared.Util.ClientScript.ResolveUrl(img,grid);
			}
			if (img == null || img == "")
				img = defImg;
			// The setter ignores null, so this assignment stores nothing when ImageDirectory is
			// null.
			if ( ImageDirectory == null )
				ImageDirectory = "";
			// The resolved directory is expected to end in "/", since the name is appended without
			// a separator.
			return Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory(ImageDirectory, grid) + img;
		}
		/// <summary>
		/// Each resolved property passes its own default so an emptied value still yields an image.
		/// </summary>
		internal string CollapseImageResolved
		{
			get
			{
				return LocalImgPath (CollapseImage,collapseImageDefault);
			}
		}
		/// <summary>
		/// Sets the virutal path of the image used to expand a grid band.
		/// </summary>
		[DefaultValue(expandImageDefault)]
		[NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		[LocalizedDescription("LD_ImageUrls_P_ExpandImage")]
		public string ExpandImage
		{
			get
			{
				object o = ViewState["ExpandImage"];
				if(o != null)
					return (string)o;
				return expandImageDefault;
			}
			set
			{
				string s = value;
				s = s.Replace('\\','/');
				ViewState["ExpandImage"] = s;
				if (grid != null && grid.IsDesign)
					RaiseComponentChanged();
			}
		}
		internal string ExpandImageResolved
		{
			get
			{
				return LocalImgPath (ExpandImage,expandImageDefault);
			}
		}
		/// <summary>
		/// Sets the virutal path of the image used to the current row of a grid band.
		/// </summary>
		[DefaultValue(currentRowImageDefault)]
		[NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		[LocalizedDescription("LD_ImageUrls_P_CurrentRowImage")]
		public string CurrentRowImage
		{
			get
			{
				object o = ViewState["CurrentRowImage"];
				if(o != null)
					return (string)o;
				return currentRowImageDefault;
			}
			set
			{
				string s = value;
				s = s.Replace('\\','/');
				ViewState["CurrentRowImage"] = s;
				if (grid != null && grid.IsDesign)
					RaiseComponentChanged();
			}
		}
		internal string CurrentRowImageResolved
		{
			get
			{
				return LocalImgPath (CurrentRowImage,currentRowImageDefault);
			}
		}
		/// <summary>
		/// Sets the virutal path of the image used for the current, edited row of a grid band.
		/// </summary>
		[DefaultValue(currentEditRowImageDefault)]
		[NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		[LocalizedDescription("LD_ImageUrls_P_CurrentEditRowImage")]
		public string CurrentEditRowImage
		{
			get
			{
				object o = ViewState["CurrentEditRowImage"];
				if(o != null)
					return (string)o;
				return currentEditRowImageDefault;
			}
			set
			{
				string s = value;
				s = s.Replace('\\','/');
				ViewState["CurrentEditRowImage"] = s;
				if (grid != null && grid.IsDesign)
					RaiseComponentChanged();
			}
		}
		internal string CurrentEditRowImageResolved
		{
			get
			{
				return LocalImgPath (CurrentEditRowImage,currentEditRowImageDefault);
			}
		}
		/// <summary>
		/// Sets the virutal path of the image used to the new row of a grid band.
		/// </summary>
		[DefaultValue(newRowImageDefault)]
		[NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		[LocalizedDescription("LD_ImageUrls_P_NewRowImage")]
		public string NewRowImage
		{
			get
			{
				object o = ViewState["NewRowImage"];
				if(o != null)
					return (string)o;
				return newRowImageDefault;
			}
			set
			{
				string s = value;
				s = s.Replace('\\','/');
				ViewState["NewRowImage"] = s;
				if (grid != null && grid.IsDesign)
					RaiseComponentChanged();
			}
		}
		internal string NewRowImageResolved
		{
			get
			{
				return LocalImgPath (NewRowImage,newRowImageDefault);
			}
		}
		/// <summary>
		/// Sets the virutal path of the image used to group items in a grid band.
		/// </summary>
		[DefaultValue(groupByImageDefault)]
		[NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		[LocalizedDescription("LD_ImageUrls_P_GroupByImage")]
		public string GroupByImage
		{
			get
			{
				object o = ViewState["GroupByImage"];
				if(o != null)
					return (string)o;
				return groupByImageDefault;
			}
			set
			{
				string s = value;
				s = s.Replace('\\','/');
				ViewState["GroupByImage"] = s;
				if (grid != null && grid.IsDesign)
					RaiseComponentChanged();
			}
		}
		internal string GroupByImageResolved
		{
			get
			{
				return LocalImgPath (GroupByImage,groupByImageDefault);
			}
		}
		/// <summary>
		/// Sets the virutal path of the image used to ungroup items in a grid band.
		/// </summary>
		[DefaultValue(unGroupByImageDefault)]
		[NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		[LocalizedDescription("LD_ImageUrls_P_UnGroupByImage")]
		public string UnGroupByImage
		{
			get
			{
				object o = ViewState["UnGroupByImage"];
				if(o != null)
					return (string)o;
				return unGroupByImageDefault;
			}
			set
			{
				string s = value;
				s = s.Replace('\\','/');
				ViewState["UnGroupByImage"] = s;
				if (grid != null && grid.IsDesign)
					RaiseComponentChanged();
			}
		}
		internal string UnGroupByImageResolved
		{
			get
			{
				return LocalImgPath (UnGroupByImage,unGroupByImageDefault);
			}
		}
		/// <summary>
		/// Sets the virutal path of the image used to group drop image down in a grid band.
		/// </summary>
		[DefaultValue(groupDownArrowDefault)]
		[NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		[LocalizedDescription("LD_ImageUrls_P_GroupDownArrow")]
		public string GroupDownArrow
		{
			get
			{
				object o = ViewState["GroupDownArrow"];
				if(o != null)
					return (string)o;
				return groupDownArrowDefault;
			}
			set
			{
				string s = value;
				s = s.Replace('\\','/');
				ViewState["GroupDownArrow"] = s;
				if (grid != null && grid.IsDesign)
				RaiseComponentChanged();
			}
		}
		internal string GroupDownArrowResolved
		{
			get
			{
				return LocalImgPath (GroupDownArrow,groupDownArrowDefault);
			}
		}
		/// <summary>
		/// Sets the virutal path of the image used to group drop image up in a grid band.
		/// </summary>
		[DefaultValue(groupUpArrowDefault)]
		[NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		[LocalizedDescription("LD_ImageUrls_P_GroupUpArrow")]
		public string GroupUpArrow
		{
			get
			{
				object o = ViewState["GroupUpArrow"];
				if(o != null)
					return (string)o;
				return groupUpArrowDefault;
			}
			set
			{
				string s = value;
				s = s.Replace('\\','/');
				ViewState["GroupUpArrow"] = s;
				if (grid != null && grid.IsDesign)
					RaiseComponentChanged();
			}
		}
		internal string GroupUpArrowResolved
		{
			get
			{
				return LocalImgPath (GroupUpArrow,groupUpArrowDefault);
			}
		}
		/// <summary>
		/// Sets the virutal path of the image used to sort cells in a grid band in ascending order.
		/// </summary>
		[DefaultValue(sortAscendingDefault)]
		[NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		[LocalizedDescription("LD_ImageUrls_P_SortAscending")]
		public string SortAscending
		{
			get
			{
				object o = ViewState["SortAscending"];
				if(o != null)
					return (string)o;
				return sortAscendingDefault;
			}
			set
			{
				string s = value;
				s = s.Replace('\\','/');
				ViewState["SortAscending"] = s;
				if (grid != null && grid.IsDesign)
					RaiseComponentChanged();
			}
		}
		internal string SortAscendingResolved
		{
			get
			{
				return LocalImgPath (SortAscending,sortAscendingDefault);
			}
		}
		/// <summary>
		/// Sets the virutal path of the image used to sort cells in a grid band in descending order.
		/// </summary>
		[DefaultValue(sortDescendingDefault)]
		[NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		[LocalizedDescription("LD_ImageUrls_P_SortDescending")]
		public string SortDescending
		{
			get
			{
				object o = ViewState["SortDescending"];
				if(o != null)
					return (string)o;
				return sortDescendingDefault;
			}
			set
			{
				string s = value;
				s = s.Replace('\\','/');
				ViewState["SortDescending"] = s;
				if (grid != null && grid.IsDesign)
					RaiseComponentChanged();
			}
		}
		internal string SortDescendingResolved
		{
			get
			{
				return LocalImgPath (SortDescending,sortDescendingDefault);
			}
		}
		/// <summary>
		/// Sets the virutal path of the image used to blank out a cell in a grid band.
		/// </summary>
		[DefaultValue(blankImageDefault)]
		[NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		[LocalizedDescription("LD_ImageUrls_P_BlankImage")]
		public string BlankImage
		{
			get
			{
				object o = ViewState["BlankImage"];
				if(o != null)
					return (string)o;
				return blankImageDefault;
			}
			set
			{
				string s = value;
				s = s.Replace('\\','/');
				ViewState["BlankImage"] = s;
				if (grid != null && grid.IsDesign)
					RaiseComponentChanged();
			}
		}
		internal string BlankImageResolved
		{
			get
			{
				return LocalImgPath (BlankImage,blankImageDefault);
			}
		}
		/// <summary>
		/// Sets the virutal path of the image used to blank out a row label area of a grid band.
		/// </summary>
		[DefaultValue(blankImageDefault)]
		[NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		[LocalizedDescription("LD_ImageUrls_P_RowLabelBlankImage")]
		public string RowLabelBlankImage
		{
			// Shares the blank default with BlankImage but has its own key, so each can be changed
			// independently.
			get
			{
				object o = ViewState["RowLabelBlankImage"];
				if(o != null)
					return (string)o;
				return blankImageDefault;
			}
			set
			{
				string s = value;
				s = s.Replace('\\','/');
				ViewState["RowLabelBlankImage"] = s;
				if (grid != null && grid.IsDesign)
					RaiseComponentChanged();
			}
		}
		internal string RowLabelBlankImageResolved
		{
			get
			{
				return LocalImgPath (RowLabelBlankImage,blankImageDefault);
			}
		}
		/// <summary>
		/// Sets the virutal path of the image used for the corner area of the grid.
		/// </summary>
		[DefaultValue(blankImageDefault)]
		[NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		[LocalizedDescription("LD_ImageUrls_P_GridCornerImage")]
		public string GridCornerImage
		{
			// Also defaults to the blank image, stored under its own key.
			get
			{
				object o = ViewState["GridCornerImage"];
				if(o != null)
					return (string)o;
				return blankImageDefault;
			}
			set
			{
				string s = value;
				s = s.Replace('\\','/');
				ViewState["GridCornerImage"] = s;
				if (grid != null && grid.IsDesign)
					RaiseComponentChanged();
			}
		}
		internal string GridCornerImageResolved
		{
			get
			{
				return LocalImgPath (GridCornerImage,blankImageDefault);
			}
		}
		/// <summary>
		/// Sets the virutal path of the image used to identify a column as non-fixed in a grid band.
		/// </summary>
		[DefaultValue(fixedHeaderOffImageDefault)]
		[NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		[LocalizedDescription("LD_ImageUrls_P_FixedHeaderOffImage")]
		public string FixedHeaderOffImage
		{
			get
			{
				object o = ViewState["FixedHeaderOffImage"];
				if(o != null)
					return (string)o;
				return fixedHeaderOffImageDefault;
			}
			set
			{
				string s = value;
				s = s.Replace('\\','/');
				ViewState["FixedHeaderOffImage"] = s;
				if (grid != null && grid.IsDesign)
					RaiseComponentChanged();
			}
		}
		internal string FixedHeaderOffImageResolved
		{
			get
			{
				return LocalImgPath (FixedHeaderOffImage,fixedHeaderOffImageDefault);
			}
		}

		/// <summary>
		/// Sets the virutal path of the image used to identify a column as fixed in a grid band.
		/// </summary>
		[DefaultValue(fixedHeaderOnImageDefault)]
		[NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		[LocalizedDescription("LD_ImageUrls_P_FixedHeaderOnImage")]
		public string FixedHeaderOnImage
		{
			get
			{
				object o = ViewState["FixedHeaderOnImage"];
				if(o != null)
					return (string)o;
				return fixedHeaderOnImageDefault;
			}
			set
			{
				string s = value;
				s = s.Replace('\\','/');

				ViewState["FixedHeaderOnImage"] = s;
				if (grid != null && grid.IsDesign)
					RaiseComponentChanged();
			}
		}
		internal string FixedHeaderOnImageResolved
		{
			get
			{
				return LocalImgPath (FixedHeaderOnImage,fixedHeaderOnImageDefault);
			}
		}

		/// <summary>
		/// Notifies the parent control that the properties changed value.
		/// </summary>
		private void RaiseComponentChanged() {
			// Callers check grid for null before calling this, and this method does not.
			grid.RaiseComponentChanged();
		}

		/// <summary>
		/// Reinitializes the default path values.
		/// </summary>
		public void Reset()
		{
			// Drops every stored value. The next ViewState access creates a new bag, which starts
			// tracking if tracking was already on, and all getters return defaults again.
			_viewState = null;
		}

		/// <summary>
		/// Makes a new copy of this UltraGridImageUrls object.
		/// </summary>
		/// <returns></returns>
		public ImageUrls Clone() 
		{			
			// The copy has no grid attached, so its setters raise no designer notification.
			ImageUrls imgurl = new ImageUrls();			
			imgurl.CopyFrom(this);
			return imgurl;
		}

		/// <summary>
		/// Copies the path values from another UltraGridImageUrls object.
		/// </summary>
		/// <param name="passin">Another UltraGridImageUrls object</param>
		/// <returns></returns>
		public ImageUrls CopyFrom (ImageUrls passin)
		{	
			// Copying onto itself is skipped as a no-op.
			if (passin == this)
				return this;
			
			// Values are read through the getters, so defaults are written into this bag as
			// explicit entries. If tracking is on they count as changes and are saved with the
			// view state.
			this.CollapseImage = passin.CollapseImage;
			this.ExpandImage = passin.ExpandImage;
			// Going through the setter normalizes the value again. An already normalized value
			// stays the same.
			this.ImageDirectory = passin.ImageDirectory;
			this.NewRowImage = passin.NewRowImage;
			this.CurrentRowImage = passin.CurrentRowImage;
			this.GroupByImage = passin.GroupByImage;
			this.UnGroupByImage = passin.UnGroupByImage;
			this.GroupDownArrow = passin.GroupDownArrow;
			this.GroupUpArrow = passin.GroupUpArrow;
			this.SortAscending = passin.SortAscending;
			this.SortDescending = passin.SortDescending;
			this.BlankImage = passin.BlankImage;
			this.RowLabelBlankImage = passin.RowLabelBlankImage;
			this.GridCornerImage = passin.GridCornerImage;
			this.CurrentEditRowImage = passin.CurrentEditRowImage;
			this.FixedHeaderOffImage = passin.FixedHeaderOffImage;
			this.FixedHeaderOnImage = passin.FixedHeaderOnImage;
			
			return this;
		}

        /// <summary>
        /// Gets a dictionary of state information that allows you to 
        /// save and restore the state of the images even 
        /// across multiple requests for the same page.
        /// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState
		{
			get
			{
				if(_viewState == null)
				{
					// Keys are case-sensitive, so each property must use its exact key string. The
					// bag is created on first use, and tracking starts at once if TrackViewState
					// was called earlier, so later changes are still recorded.
					_viewState = new StateBag(false);
					if(_isTrackingViewState)
						((IStateManager)_viewState).TrackViewState();
				}
				return _viewState;
			}
		}

		#region IStateManager Interface
		// The following section keeps the images' state, so that they 
		// persist automatically across post backs.

        /// <summary>
        /// Gets a value indicating whether this instance is tracking view state changes.
        /// </summary>
        /// <value></value>
        /// <returns>true if view state changes are being tracked; otherwise false</returns>
		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return _isTrackingViewState;
			}
		}

		/// <summary>
		/// Goes through the ViewState property, so a bag is created first if none exists yet.
		/// </summary>
		void IStateManager.LoadViewState(object savedState)
		{
			((IStateManager)ViewState).LoadViewState(savedState);
		}

		object IStateManager.SaveViewState()
		{
			// Returns null when no bag was ever created, meaning nothing is saved for these
			// images.
			if(_viewState != null)
				return ((IStateManager)_viewState).SaveViewState();
			return null;
		}

		void IStateManager.TrackViewState()
		{
			// The flag is kept so that a bag created lazily later still starts tracking.
			_isTrackingViewState = true;
			
			if(_viewState != null)
				((IStateManager)_viewState).TrackViewState();
		}
		#endregion

	}
}
