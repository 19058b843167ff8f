using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.Design;


using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// 
	/// Enum specifying supported primary key lookup methods
	/// for key-else-ordinal enabled collections.
	/// 
	public enum PrimaryKeyLookup
	{
		/// 
		/// Primary key lookup is key-only.  Use CaseSensitive to specify if case-sensitive lookup should be used (default).
		/// 
		KeyOnly,
		
		/// 
		/// Lookup is a key-else-ordinal type lookup.  Use this value to indicate key-only lookup but still allow keys of integer (index-based) types.  Use CaseSensitive to specify if case-sensitive lookup should be used (default).
		/// 
		KeyElseOrindal,
		
		/// 
		/// Lookup is ordinal-based, i.e. using index.  Key is converted to int using the IConvertible interface.
		/// 
		Ordinal
	}
	
	/// 
	/// Interface to indicate that an object supports a key.
	/// 
	public interface IKeyedObject
	{
		/// 
		/// Called when object has been added to a collection.
		/// 
		/// 
		void OnAddedToCollection( KeyedObjectCollectionBase primaryCollection );

		/// 
		/// Called when object has been removed from a collection.
		/// 
		/// 
		void OnRemovedFromCollection( KeyedObjectCollectionBase primaryCollection );

		/// 
		/// An object's key must be unique within a collection.
		/// 
		string Key
		{
			get;
			set;
		}
	}

	/// 
	/// Base class for an object that has a key
	/// 
	public abstract class KeyedObjectBase : IKeyedObject
	{

		/// 
		/// Keyed object constructor.
		/// 
		protected KeyedObjectBase( )
		{
		}

		/// 
		/// Keyed object constructor.
		/// 
		protected KeyedObjectBase( string key )
		{
			this.key = key;
		}

		private string key = null;

		private KeyedObjectCollectionBase primaryCollection = null;

		/// 
		/// An object's key must be unique within a collection.
		/// 
		public virtual string Key
		{
			get
			{
				return this.key;
			}
			set
			{
				// The key is assigned only when it actually changes, whether to or from null or to
				// a different string; setting an equal key does nothing.
				if ( null != this.Key && null == value || ( null == this.Key && null != value ) || 
					( null != this.Key && !this.Key.Equals( value ) ) )
				{
					this.key = value;
				}
			}
		}

		/// 
		/// Indicates if key has been set at design-time.
		/// 
		/// 
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public virtual bool ShouldSerializeKey()
		{
			string tempKey = this.Key;
			// Both null and empty keys count as unset, so neither is written by the designer.
			return tempKey != null && tempKey.Length > 0;
		}

		/// 
		/// Resets the Key to null.
		/// 
		public virtual void ResetKey()
		{
			this.Key = null;
		}

		#region OnAddedToCollection	

		/// 
		/// Collection associated with this object.  Primary self or non-primary
		/// 
		protected internal KeyedObjectCollectionBase PrimaryCollection
		{
			get
			{
				return this.primaryCollection;
			}
			set
			{
				this.primaryCollection = value;
			}
		}

		/// 
		/// Called when object has been removed from a collection.
		/// 
		/// 
		protected virtual void OnRemovedFromCollection( KeyedObjectCollectionBase primaryCollection )
		{
			// The primary collection is cleared only when the object is removed from that same
			// collection; removal from other collections leaves it in place.
			if ( this.primaryCollection == primaryCollection )
				this.primaryCollection = null;
		}

		/// 
		/// Called when object has been added to a collection.
		/// 
		/// 
		protected virtual void OnAddedToCollection( KeyedObjectCollectionBase primaryCollection )
		{
			// The first collection an object joins becomes its primary one; adding it to later
			// collections does not change it.
			if ( null == this.primaryCollection )
				this.primaryCollection = primaryCollection;
		}

		/// <summary>
		/// These explicit interface members forward to the protected virtuals, so derived classes
		/// can override them while the hooks stay off the public surface.
		/// </summary>
		void IKeyedObject.OnAddedToCollection( KeyedObjectCollectionBase primaryCollection )
		{
			this.OnAddedToCollection( primaryCollection );
		}

		void IKeyedObject.OnRemovedFromCollection( KeyedObjectCollectionBase primaryCollection )
		{
			this.OnRemovedFromCollection( primaryCollection );
		}
		#endregion
	}
}
