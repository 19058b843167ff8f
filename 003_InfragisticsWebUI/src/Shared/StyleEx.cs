/*
 * Extends Style with a gradient that is created only when the Gradient property is first read.
 * HasGradient and ShouldSerializeGradient report whether one exists, and ResetGradient clears it
 * and refreshes the designer.
 */
using System;
using System.ComponentModel;

namespace Infragistics.WebUI.Shared
{
	public class StyleEx : Style
	{		
		private Gradient gradient;
		public StyleEx()
		{
			GC.SuppressFinalize( this );
		}

		#region Gradient		
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetGradient()
		{
			if ( this.HasGradient )
			{
				this.gradient.Reset();
				Style.UpdateDesigner( this.designerOwner, this.ownerPropName );
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeGradient()
		{
			// True once the Gradient getter has created the object, even if it holds no data,
			// unlike HasGradient.
			return gradient != null;
		}

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasGradient
		{
			get
			{
				return WebObjectBase.IsDataPossible( this.gradient ); 
			}
		}

		[NotifyParentProperty( true )]
		[LocalizedDescription( "LD_Style_P_Gradient" )]
		public Gradient Gradient
		{
			get
			{
				if ( this.gradient == null )
					this.gradient = new Gradient( this.IsTrackingViewState );

				return this.gradient;
			}
		}
		#endregion Gradient		
	}
}
