namespace Infragistics.WebUI.Shared
{
	using System;
	using System.ComponentModel;
	using System.Web.UI;

	/// <summary>
	/// Base of the small setting objects (gradients, margins, paddings, border details...): their
	/// values live in a StateBag that round-trips through the owner's view state once tracking
	/// has begun.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class WebObjectBase : IStateManager
	{
		private StateBag viewState;
		private bool tracking;

		protected WebObjectBase() {}

		protected WebObjectBase(bool trackViewState)
		{
			if (trackViewState)
				((IStateManager)this).TrackViewState();
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState
		{
			get
			{
				if (viewState == null)
				{
					viewState = new StateBag(false);
					if (tracking)
						((IStateManager)viewState).TrackViewState();
				}
				return viewState;
			}
		}

		[Browsable(false)]
		public bool IsTrackingViewState
		{
			get { return tracking; }
		}

		/// <summary>
		/// True while no value has been set.
		/// </summary>
		public virtual bool IsEmpty()
		{
			return viewState == null || viewState.Count == 0;
		}

		/// <summary>
		/// True when the object exists and holds at least one value.
		/// </summary>
		public static bool IsDataPossible(WebObjectBase obj)
		{
			return obj != null && !obj.IsEmpty();
		}

		/// <summary>
		/// Clears every value, so each property reads its default again.
		/// </summary>
		public virtual void Reset()
		{
			if (viewState != null)
				viewState.Clear();
		}

		/// <summary>
		/// Sets each value the source holds that this object does not hold yet.
		/// </summary>
		protected void MergeValues(WebObjectBase source)
		{
			if (source == null || source.viewState == null)
				return;
			foreach (string key in source.viewState.Keys)
				if (ViewState[key] == null)
					ViewState[key] = source.viewState[key];
		}

		/// <summary>
		/// Replaces every value with the source's.
		/// </summary>
		protected void CopyValues(WebObjectBase source)
		{
			Reset();
			MergeValues(source);
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return tracking; }
		}

		/// <summary>Starts tracking changes; derived objects extend it to their parts.</summary>
		public virtual void TrackViewState()
		{
			tracking = true;
			if (viewState != null)
				((IStateManager)viewState).TrackViewState();
		}

		/// <summary>The changed values; derived objects add their parts' state.</summary>
		public virtual object SaveViewState()
		{
			return viewState == null ? null : ((IStateManager)viewState).SaveViewState();
		}

		public virtual void LoadViewState(object state)
		{
			if (state != null)
				((IStateManager)ViewState).LoadViewState(state);
		}

		void IStateManager.TrackViewState() { this.TrackViewState(); }
		object IStateManager.SaveViewState() { return this.SaveViewState(); }
		void IStateManager.LoadViewState(object state) { this.LoadViewState(state); }
	}
}
