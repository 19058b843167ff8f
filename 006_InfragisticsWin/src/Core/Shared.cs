using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace Infragistics.Shared
{
	/// <summary>
	/// Looks up the assembly's strings by key in the embedded strings.txt (one key=value a line).
	/// An unknown key gives the key itself.
	/// </summary>
	public sealed class SR
	{
		private static Dictionary<string, string> strings;

		private SR()
		{
		}

		public static string GetString( string name )
		{
			if ( strings == null )
			{
				Dictionary<string, string> table = new Dictionary<string, string>();
				using ( Stream stream = typeof( SR ).Assembly.GetManifestResourceStream( "Infragistics.Shared.strings.txt" ) )
				using ( StreamReader reader = new StreamReader( stream ) )
				{
					string line;
					while ( ( line = reader.ReadLine() ) != null )
					{
						int eq = line.IndexOf( '=' );
						if ( eq > 0 )
							table[ line.Substring( 0, eq ) ] = line.Substring( eq + 1 );
					}
				}
				strings = table;
			}

			string value;
			return strings.TryGetValue( name, out value ) ? value : name;
		}
	}

	/// <summary>
	/// A description whose text is looked up through <see cref="SR"/>.
	/// </summary>
	[AttributeUsage( AttributeTargets.All )]
	public sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private bool localized;

		public LocalizedDescriptionAttribute( string key ) : base( key )
		{
		}

		public override string Description
		{
			get
			{
				if ( !this.localized )
				{
					this.localized = true;
					this.DescriptionValue = SR.GetString( base.Description );
				}
				return base.Description;
			}
		}
	}

	/// <summary>
	/// Base for objects that release what they hold once, in OnDispose.
	/// </summary>
	public abstract class DisposableObject : IDisposable
	{
		private bool disposed;

		public bool Disposed
		{
			get { return this.disposed; }
		}

		public void Dispose()
		{
			if ( this.disposed )
				return;

			this.disposed = true;
			this.OnDispose();
		}

		protected virtual void OnDispose()
		{
		}
	}
}
