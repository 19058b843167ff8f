#region Using directives
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Web.UI;

using Infragistics.WebUI;
using Infragistics.WebUI.Shared;
#endregion

namespace Infragistics.WebUI.Shared.Util
{
	/// <summary>
	/// Helper methods for registering client scripts and resolving resource directories.
	/// </summary>
	public class ClientScript
	{
		/// <summary>
		/// This is shared by every request in the AppDomain and filled at most once by
		/// ConfigSettings.
		/// </summary>
		private static Hashtable configSettings = null;	
		private static bool CheckedForConfig	= false;		

		private const string WEB_VERSION_FOLDER = "/ig_common/20061";
		private const string ConfigNodeName		= "infragistics.web";

		/// <summary>
		/// Scripts with default root: /ig_common/scripts/
		/// </summary>
		public const string JS_RootPath = WEB_VERSION_FOLDER + "/scripts/";
		
		/// <summary>
		/// Definition for the default directory that stores all ig_*.css style sheets
		/// </summary>
		public const string CSS_DefaultPath = WEB_VERSION_FOLDER + "/styles/default/";		
        
		/// <summary>
		/// Scripts with default root: /ig_common/forms/
		/// </summary>
        public const string FORMS_RootPath = WEB_VERSION_FOLDER + "/Forms/WebSchedule/";

		/// <summary>
		/// Path for the IG Common Scripts File
		/// </summary>
		private const string CSOMUrl = JS_RootPath + "ig_shared.js";

		/// <summary>
		/// Path for the IG Common Scripts File
		/// </summary>
		public const string JS_Common_Path = JS_RootPath + "ig_shared.js";

		/// <summary>
		/// Name of the IG Common Scripts File
		/// </summary>
		public const string CSOMFileName = "ig_shared.js";

		/// <summary>
		/// Resource path to access the IG Common Script embedded resource.
		/// </summary>
		private const string CSOMResourcePath	= "Infragistics.WebUI.Shared.JS." + CSOMFileName;
		private const string CSOMKey = "IGCSOM";
		private const string JSInclude			= "<script type=\"text/javascript\" src=\"{0}\" ></script>";			
	    private const string InsideOfCallBack	= "IG_IN_CALL_BACK";

	    private const string ProgressIndicatorKey = "IG_PI_IMAGE";
		private const string ProgressIndicatorMemberVariable = "ig_pi_imageUrl";

		public const string ScriptPriorityAttribute = " IG_FIRST='1'";	

		public static string RegisterCommonScriptResource( System.Web.UI.Control control,  Page p,  string path)
		{
			if ( p==null  )
				return "";

			// The page itself is passed as the registering control, so the common library is
			// registered once per page under CSOMKey. An empty path falls back to JS_Common_Path.
			return ClientScript.ResolveAndRegisterClientScriptInclude(ClientScript.JS_Common_Path,
				String.Empty, (path!=null && path.Length>0) ?path:ClientScript.JS_Common_Path,
					CSOMFileName ,(System.Web.UI.Control)p,CSOMKey);
		}
		/// <summary>
		/// Registers the IG Common Script Library and returns the client script. 
		/// </summary>		
		public static string RegisterCommonScriptResource( Page p,  string path)
		{
		    return RegisterCommonScriptResource((System.Web.UI.Control)p, p, path);
		}
		/// <summary>
		/// Examines the inheritance tree of the specified object to determine the base type
		/// which is defined witin an Infragistics namespace. If found, the Type is returned; 
		/// otherwise a null value is returned to indicate a needed Type was not located.
		/// </summary>
		internal static Type GetInfragisticsBaseControlType(Control c)
		{
		    Type t = null;
		    if (c != null)
		    {
		        t = c.GetType();

		        // The walk stops at the first type, starting from the control's own type, whose
		        // namespace begins with "Infragistics", or at object. A type with no namespace
		        // would give a null Namespace here.
		        while ((t.Namespace == null || !t.Namespace.StartsWith("Infragistics"))
		            && t != typeof(object))
		            t = t.BaseType;
		        
		        
		    }
		    // Reaching object means no match, so null is returned. It is also null when c was
		    // null, because t stays null.
		    if (t != typeof(object))
		        return t;
		    
		    return null;
		}

		/// <summary>
		/// Resolves and registers a client script include file with the web browser page.
		/// Resolution of the script include file is first determined using the javaScriptDirectory
		/// config setting. If this node exists and is well formed, the file name will be resolved
		/// in relation to the javaScriptDirectory node url. This allows you to specify all you 
		/// script includes in one root directory for all infragistics web controls/components.
		/// If the javaScriptDirectory node is not defined in web.config, the property value
		/// is used to create and register the client script include.
		/// </summary>
		/// <param name="defaultValue">A relative url that navigates to a physical ig_*.js folder on a web server.</param>
		/// <param name="embeddedResourcePath">A namespace qualified path to a compiled embedded resource.</param>
		/// <param name="propertyValue">A user accessible property that when set overrides the defaultValue.</param>
		/// <param name="fileName">The .js file name.</param>
		/// <param name="control">The web control component instance registering the script include.</param>
		/// <param name="key">The key uniquely identifies this registered resource in a given web page context.</param>
		public static string ResolveAndRegisterClientScriptInclude( string defaultValue, 
			string embeddedResourcePath, string propertyValue, 
			string fileName, System.Web.UI.Control control, string key )
		{
			if ( null == control )
				return string.Empty;

		    Type t = control.GetType();

		    return ResolveAndRegisterClientScriptInclude(defaultValue, embeddedResourcePath, propertyValue, fileName, control, key, t);
		}

		/// <summary>
		/// Resolves and registers a client script include file with the web browser page.
		/// Resolution of the script include file is first determined using the javaScriptDirectory
		/// config setting. If this node exists and is well formed, the file name will be resolved
		/// in relation to the javaScriptDirectory node url. This allows you to specify all you 
		/// script includes in one root directory for all infragistics web controls/components.
		/// If the javaScriptDirectory node is not defined in web.config, the property value
		/// is used to create and register the client script include.
		/// </summary>
		/// <param name="defaultValue">A relative url that navigates to a physical ig_*.js folder on a web server.</param>
		/// <param name="embeddedResourcePath">A namespace qualified path to a compiled embedded resource.</param>
		/// <param name="propertyValue">A user accessible property that when set overrides the defaultValue.</param>
		/// <param name="fileName">The .js file name.</param>
		/// <param name="control">The web control component instance registering the script include.</param>
		/// <param name="key">The key uniquely identifies this registered resource in a given web page context.</param>
		/// <param name="registerWithType">Where to register, for example in: typeof(Infragistics.WebUI.Misc.WebCombo).</param>
		public static string ResolveAndRegisterClientScriptInclude( string defaultValue, 
			string embeddedResourcePath, string propertyValue, 
			string fileName, System.Web.UI.Control control, string key, Type registerWithType )
		{
			if ( control == null )
				return string.Empty;
			
			string path = defaultValue;

			// The javaScriptDirectory web.config setting takes precedence over the other settings.
			if ( IsScriptDirectoryDefinedInConfig() ) 
			{
				// resolve the path based soley on the script resource name and the config setting
				path = ResolveJavaScriptFileName( fileName, control );
				return RegisterClientScriptInclude( path, key, control, registerWithType );
			}
			else // allow the developer to set the path explicitly in relation to their environment
			{	
				// defaultValue is not used on this branch. An empty or null propertyValue makes
				// the registration return an empty string.
				path = propertyValue;
				return RegisterClientScriptInclude( path, key, control, registerWithType );
			}
		}			
			
		private static string RegisterClientScriptInclude( string fileName, string key, 
			System.Web.UI.Control control, Type registerWithType )
		{

			// A null or empty file name registers nothing and returns an empty string.
			if ( null == control || null==fileName || 0 >= fileName.Length )
				return string.Empty;

			Page p = control as Page;

			if ( p == null )
				p = control.Page;

			if ( p == null )
			{
				// the first time intellisense accesses this component, 
				// IntelliSense provides a Control object that has no knowledge
				// of a parent Page to access the RegisterClienScriptBlock method
				return string.Empty;
			}


			// Registering under the same key again on the same page has no further effect, so each
			// key is emitted at most once per page. The markup is still returned to every caller.
			p.RegisterClientScriptBlock (key,String.Format(JSInclude, fileName)); 
			return String.Format(JSInclude, fileName);
		}

		/// <summary>
		/// Helper method locates the javaScriptDirectory node in the web.config file
		/// and returns a boolean indicating if it is defined and contains a valid url
		/// to a physical ig_*.js file location.
		/// </summary>
		public static bool IsScriptDirectoryDefinedInConfig()
		{
			if ( ConfigSettings != null && 0 < ConfigSettings.Count )
			{
				string dir = ( ConfigSettings["javaScriptDirectory"] as string );
				return (null!=dir && dir.Length>0);
			}

			return false;
		}

		/// <summary>
		/// Returns the configuration information stored in the infragistics.web configuration section.
		/// </summary>
		internal static Hashtable ConfigSettings
		{
			get
			{
				// Only check once
				if ( !ClientScript.CheckedForConfig )
				{
					// The flag is set before the lookup, so a missing section, or one that is not
					// a Hashtable, is never looked up again for the life of the AppDomain. Changes
					// to the config during that time are not seen.
					ClientScript.CheckedForConfig = true;
					configSettings = System.Configuration.ConfigurationSettings.GetConfig(ClientScript.ConfigNodeName) as System.Collections.Hashtable;
				}
					
				return configSettings;
			}
		}

		public static string ResolveJavaScriptFileName( string originalPath, System.Web.UI.Control control )
		{
			if ( ConfigSettings != null && 0 < ConfigSettings.Count )
			{
				string dir = ( ConfigSettings["javaScriptDirectory"] as string );
				if ( null!=dir && dir.Length>0 )
				{
					// Any folder in originalPath is discarded, so the file is always looked up
					// directly under the configured directory.
					string fileName = Path.GetFileName( originalPath );
					char sep = GetPathSeparatorChar(dir);
					// append the dir separator char if not already there
					if ( dir[dir.Length-1] != sep )
						dir += sep;

					return ResolveUrl( dir+fileName, control );
				}
			}

			return ResolveUrl( originalPath, control );
		}		

		public static string GetJavaScriptDirectoryFromConfig()
		{
			if (ConfigSettings != null && 0 < ConfigSettings.Count)
			{
				return (ConfigSettings["javaScriptDirectory"] as string);
			}
			return null;
		}

		internal static System.ComponentModel.ISite GetDesignSite(System.Web.UI.Control control ) 
		{
			if ( control == null )
				return null;

			// Get host services.
			System.ComponentModel.ISite service = control.Site;
			if ( service == null && control.Page != null )
				service = control.Page.Site;

			// Be sure we are currently in designer mode.
			if ( service != null && !service.DesignMode )
				return null;

			return service;
		}

		/// <summary>
		/// Resolves the relative url to work in a given environment from a server-side perspective.
		/// </summary>
		/// <param name="url">The relative url or string beginning with the "~" character.</param>
		/// <param name="control">The web control instance. May be null.</param>
		public static string ResolveUrl( string url, System.Web.UI.Control control )
		{
            return ResolveUrl(url, control, false);
		}
        /// <summary>
        /// Resolves the relative url to work in a given environment from a server-side perspective.
        /// </summary>
        /// <param name="url">The relative url or string beginning with the "~" character.</param>
        /// <param name="control">The web control instance. May be null.</param>
        /// <param name="bypassFilter">Indicates if the filter should be bypassed.</param>
        public static string ResolveUrl(string url, System.Web.UI.Control control, bool bypassFilter)
        {
            // if we did not find the tilda character, then we do not need to resolve this url for a server-side request
            if (url == null || url.Length <= 0 || url[0] != '~')
                return url;

            if (System.Web.HttpContext.Current != null && System.Web.HttpContext.Current.Request != null)
            {
                string appPath = System.Web.HttpContext.Current.Request.ApplicationPath;

                // With no application path the "~" url is returned as it is.
                if (appPath == null || appPath.Length <= 0)
                    return url;

                // replace the ~ character with the application path
                string url2 = appPath + url.Substring(1);

                // The application root is "/" and the url starts "~/", so joining them gives "//";
                // this turns "//x.js" back into "/x.js". Every doubled slash is collapsed, not
                // only the one at the join.
                url2 = url2.Replace("//", "/");

                return url2;
            }

            // This is reached only when there is no HttpContext or request, which is the case when
            // the designer renders the control.
            return ResolveUrlDesignTime(url, control); 
        }

		/// <summary>
		/// Resolves the relative url to work in a given environment from a designtime perspective in Visual Studio.Net
		/// </summary>
		/// <param name="url">The relative url or string beginning with the "~" character.</param>
		/// <param name="control">The web control instance. May be null.</param>
		public static string ResolveUrlDesignTime( string url, System.Web.UI.Control control )
		{
			string path = string.Empty;
			// This is true only when "~" is the first character. A "~" anywhere else leaves the
			// url unchanged.
			bool success = url.IndexOf('~') == 0;

			// Get host services.
			System.ComponentModel.ISite service = ClientScript.GetDesignSite( control );
			if ( service == null ) 
			{
				// Without a design site the "~" is swapped for ".", so "~/a.js" becomes "./a.js",
				// a path relative to the current location.
				if (success)
					return "."+url.Substring(1);
				else
					return url;
			}

			// Provide designer support.
			if ( success ) 
			{
    			System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.GetProperty |
				System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public;

				// Get DTE which is a host service.
				path = url.Remove(0,1);

				System.Reflection.Assembly ShellAssembly = System.Reflection.Assembly.LoadWithPartialName("EnvDTE");

				System.Type comtype = ShellAssembly.GetType( "EnvDTE.DTE" );
				System.Type DocType = ShellAssembly.GetType("EnvDTE.Document");
				System.Type DTE_Type  = ShellAssembly.GetType( "EnvDTE.ProjectItem" );
				System.Type DTE_Type2  = ShellAssembly.GetType( "EnvDTE.Project" );

				object obj = ((System.IServiceProvider)service).GetService(comtype);
				System.Type type = comtype;
				// The DTE members are reached only through reflection on types from the EnvDTE
				// assembly, so this file needs no compile-time reference to it. Each call uses the
				// result of the previous one: active document, then project item, then containing
				// project, then file name.
				object DTE = type.InvokeMember("ActiveDocument", 
					flags, 
					null, obj, new object[0]);

				object item = DocType.InvokeMember("ProjectItem", 
					flags, 
					null, DTE, new object[0]);
				object containingProject = DTE_Type.InvokeMember("ContainingProject", 
					flags, 
					null, item, new object[0]);

				string projectPath = (string)DTE_Type2.InvokeMember("FileName", 
					flags, 
					null, containingProject, new object[0]);

				// Everything from the first '.' onward is dropped, so a project file such as
				// "C:\Web\Site.csproj" becomes "C:\Web\Site"; a dot earlier in a folder name cuts
				// the path there as well.
				projectPath = projectPath.Split('.')[0];
				
				// determine the separator dynamically, instead of assuming.
				char sepChar = '/';
				// A result of 0 means LastIndexOf returned -1, so no forward slash exists and the
				// backslash is tried instead.
				int sepIndex = projectPath.LastIndexOf(sepChar)+1;
				if(sepIndex == 0)
				{
					sepChar = '\\';
					sepIndex = projectPath.LastIndexOf(sepChar)+1;
				}

				// A trailing separator would leave an empty last segment, so it is removed and the
				// index is taken again; "C:\Web\Site\" ends up giving sepIndex at the start of
				// "Site".
				if (sepIndex == projectPath.Length)
				{ 
					projectPath = projectPath.Remove(projectPath.Length - 1, 1);
					sepIndex = projectPath.LastIndexOf(sepChar)+1;
				} 
 
				// This is the last folder or name segment of the project path, which is then
				// searched for within the document path.
				string retval = projectPath.Substring(sepIndex, projectPath.Length - sepIndex);
				string docPath = (string)DocType.InvokeMember("Path",flags, 
					null, DTE, new object[0]);
			
				// The document path is cut just after the first occurrence of that segment. For
				// "C:\Web\Site\Pages\a.aspx" with segment "Site", the prefix is "C:\Web\Site".
				sepIndex = docPath.IndexOf(retval) + retval.Length;

				// The rest of the url after "~" is joined with a backslash and its forward slashes
				// become backslashes, so "~/ig/x.js" gives "C:\Web\Site\ig\x.js".
				path = docPath.Remove(sepIndex, docPath.Length - sepIndex) + @"\" + path.Replace("/", @"\");
			} 
			else
			{
				path = url;
			}

			return path;
		}

		/// <summary>
		/// Resolves the path and filename of an image or image directory if one for an Infragistics web control from the web.config or provided vars
		/// </summary>
		/// <param name="originalPath">The path to use when no image directory is configured, ie: ig_button.gif</param>
		/// <param name="control">The web control instance. May be null.</param>
		/// <returns>Returns the resolved path of the image</returns>
		public static string ResolveImageDirectory( string originalPath, System.Web.UI.Control control )
		{
            return ResolveImageDirectory(originalPath, control, false);
		}

		/// <summary>
		/// Resolves the path and filename of an image or image directory if one for an Infragistics web control from the web.config or provided vars
		/// </summary>
		/// <param name="originalPath">The path to use when no image directory is configured, ie: ig_button.gif</param>
		/// <param name="control">The web control instance. May be null.</param>
        /// <param name="bypassFilter">Indicates if the resolved url should bypass the ig_resource.axd filter.</param>
        /// <returns>Returns the resolved path of the image</returns>
        public static string ResolveImageDirectory(string originalPath, System.Web.UI.Control control, bool bypassFilter)
        {
			string imageDirectory = GetImageDirectoryFromWebConfig ();
            if ( null != imageDirectory && imageDirectory.Length > 0 )
			{
				// append the dir separator char if not already there
				char sep = GetPathSeparatorChar(imageDirectory);
				if ( imageDirectory[imageDirectory.Length-1] != sep )
					imageDirectory += sep;

				// When imageDirectory is configured, the directory alone is returned and
				// originalPath is ignored, so callers receive a folder rather than a file.
				return ResolveUrl( imageDirectory, control );
			}

			if ( originalPath==null || originalPath.Length==0)
				return originalPath;
						
			return ResolveUrl(originalPath, control, bypassFilter);
		}

		/// <summary>
		/// Returns the [imageDirectory] string property stored in the package web.config file. 
		/// </summary>
		/// <returns>Returns an empty string if the node is not present or the value is null.</returns>
        public static string GetImageDirectoryFromWebConfig()
        {
            Hashtable settings = ConfigSettings;
            if (settings != null && 0 < settings.Count)
            {
                string dir = settings["imageDirectory"] as string;
                // An empty string in the setting is returned as it is, and callers treat it the
                // same as "not configured".
                if (null != dir)
                    return dir;
            }
            return string.Empty;
        }

		/// <summary>
		/// Resolves the style sheet directory for an Infragistics web control from the web.config or provided vars
		/// </summary>
		/// <param name="originalPath">The path to use when no style sheet directory is configured.</param>
		/// <param name="control">The web control instance. May be null.</param>
		public static string ResolveCSSDirectory( string originalPath, System.Web.UI.Control control )
		{
			string dir = GetConfigSetting("cssDirectory", control);
			// A configured directory is returned already resolved with a trailing separator, and
			// originalPath is ignored.
			if ( null != dir && dir.Length > 0 )			
				return dir;
			if ( string.IsNullOrEmpty ( originalPath ) )
				return originalPath;
			return ResolveUrl( originalPath, control );
		}

		/// <summary>
		/// Resolves the forms directory for an Infragistics web control from the web.config or provided vars
		/// </summary>
		/// <param name="originalPath">The path to use when no forms directory is configured.</param>
		/// <param name="control">The web control instance. May be null.</param>
		public static string ResolveFormsDirectory( string originalPath, System.Web.UI.Control control )
		{
			string dir = GetConfigSetting("formsDirectory", control);
			if ( null != dir && dir.Length > 0 )			
				return dir;
			if ( string.IsNullOrEmpty( originalPath ) )
				return originalPath;
			return ResolveUrl( originalPath, control );
		}

		private static string GetConfigSetting( string key, System.Web.UI.Control control)
		{
			Hashtable settings = ConfigSettings;
			if ( settings != null && 0 < settings.Count )
			{
				string dir = settings[key] as string;
				if ( null != dir && dir.Length > 0 )
				{
					// append the dir separator char if not already there
					char sep = GetPathSeparatorChar(dir);
					if ( dir[dir.Length-1] != sep )
						dir += sep;

					// Only a value starting with "~" is rewritten. Other values, apart from the
					// added separator, come back as configured.
					return ResolveUrl( dir, control ); 
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Gets the path separator character for the specified path
		/// </summary>
		/// <param name="path">The path in which to see if a separator is present</param>
		/// <returns>Returns the character to use for the specified path</returns>
		private static char GetPathSeparatorChar( string path )
		{
			// separator chars
			char forward	= '/';
			char backward	= '\\';

			if ( path == null || path.Length == 0 )
				return forward; // default to forward slash

			// One backslash anywhere in the path is enough to choose backslash, even in a path
			// that mostly uses forward slashes.
			if ( path.IndexOf(backward) != -1 )
				return backward; // i have found a backwards slash in the url

			// return the default
			return forward; 
		}
				
		/// <summary>
		/// Indicates that the current control is being placed inside of a control that will raise 
		/// client script callbacks (for an example a populate on demand combo).
		/// The client script isCallBack property
		/// returns this flag to the client script environment.
		/// </summary>
		/// <param name="control">Any control on the page.</param>
		public static void SetInsideOfCallBack(System.Web.UI.Control control)
		{
			// A null control throws here because Page is read without a check.
			System.Web.UI.Page p = control.Page;
			if( p == null ) return;

			if(!ClientScript.IsInsideOfCallBack(control))
				p.RegisterClientScriptBlock(ClientScript.InsideOfCallBack,  string.Empty );
		}

		/// <summary>
		/// Indicates that the current control was wrapped inside another control.	
		/// </summary>
		/// <param name="control">Any control on the page.</param>
		public static bool IsInsideOfCallBack( System.Web.UI.Control control )
		{
			System.Web.UI.Page p = control.Page;
			if( p == null ) return false;
			if( p.IsClientScriptBlockRegistered(ClientScript.InsideOfCallBack) )
				return true;

			return false;
		}

		/// <summary>
		/// Registers the specified script either by using the current <see cref="Page"/> 
		/// RegisterStartupScript methods or by returning the script to the caller if the
		/// container has not been added to a Page indicating
		/// it is not yet rendering.
		/// </summary>
		public static string RegisterScriptBlock(System.Web.UI.Control control, Type type, string key, System.Text.StringBuilder script, bool insertTags, int render)
		{
			System.Web.UI.Page p = control.Page;
			// With no page there is nowhere to register, so render is forced to 2 and the script
			// is returned to the caller instead.
			if(p == null)
				render = 2;
			
			// make script into a valid client script block
			if(insertTags) 
			{
				// The HTML comment wrapper is left out when render is 2, so a returned script
				// holds only the script tags around the body.
				if(render != 2)
					script.Insert(0, "<!--\r\n" ).Append( "\r\n//-->" );

				script.Insert(0, "<script type='text/javascript'>" ).Append( "</script>" );
			}
						
			string startupScript = script.ToString();
			// render 1 or 2 returns the markup. Any other value registers it as a startup script
			// under key and returns an empty string.
			if(render == 1 || render == 2) 
				return startupScript;
			else
			{			
				p.RegisterStartupScript( key, startupScript); 
				return string.Empty;
			}
				
		}


        /// <summary>
        /// Determines if the specific instance is null rendering (inside callback or non-rendering).
        /// </summary>
        public static bool IsNullRendering(System.Web.UI.Control control, System.Web.UI.HtmlTextWriter writer) 
        {
           return false;
        }

    
        /// <summary>
        /// Evaluates the context in which the control is being rendered.
        /// Returns true if inside a callback.
        /// </summary>
        public static bool IsAsyncPostBack(System.Web.UI.Control control) 
        {
            // The only test here is the marker set by SetInsideOfCallBack.
            if ( ClientScript.IsInsideOfCallBack(control) )
                return true;

            return false;
        }


		/// <summary>
		/// This single instance is shared by all requests. Its cached state is static in the
		/// ScriptManager class.
		/// </summary>
		private static ScriptManager scriptManager = new ScriptManager();

		/// <summary>
		/// Access to the ASP.NET 2.0 ScriptManager API
		/// </summary>
		public static ScriptManager ScriptManager
		{
			get
			{
				return ClientScript.scriptManager;
			}
		}
		
	} // end class

	/// <summary>
	/// Exposes ASP.NET 2.0 Script Manager information
	/// </summary>
    public class ScriptManager
    {
        /// <summary>
        /// Cache for the last page seen: [0] is the page, [1] is the script manager type or null,
        /// and [2] is the boxed async-postback flag.
        /// </summary>
        private static object[] scriptMembers;

        private static void Init(System.Web.UI.Page page)
        {	
            // The cache is cleared first, so a throw from the reflection calls leaves it null
            // instead of leaving the previous page's values.
            scriptMembers = null;
            bool scriptManagerIsPresent = false;				
            Type scriptManagerType = null;
            bool isInAsyncPostBack = false;

            if (scriptManagerType != null)
            {
                MethodInfo getCurrentMethod = scriptManagerType.GetMethod("GetCurrent");
                if (getCurrentMethod != null)
                {
                    object scriptManager = getCurrentMethod.Invoke(null, new object[] { page });

                    if (scriptManager != null)
                    {
                        scriptManagerIsPresent = true;

                        PropertyInfo sAsyncPostBack = scriptManager.GetType().GetProperty("IsInAsyncPostBack");

                        if (sAsyncPostBack != null)
                        {
                            object objIsInAsyncPostBack = sAsyncPostBack.GetValue(scriptManager, null);
                            if (objIsInAsyncPostBack is Boolean)
                                isInAsyncPostBack = (bool)objIsInAsyncPostBack;
                        }
                    }
                }
            }
            // The type is stored only when GetCurrent found an instance on the page, so a null in
            // [1] means no script manager is present.
            scriptMembers = new object[3] { page, scriptManagerIsPresent ? scriptManagerType : null, isInAsyncPostBack };
        }

        private static Type GetScriptManagerType(Page page)
        {
            page = null;

            if (page == null)
                return null;

            // The check is by reference to the page, so a new page on each request always triggers
            // a new Init.
            if (scriptMembers != null && scriptMembers[0] == page)
                return scriptMembers[1] as Type;

            ScriptManager.Init(page);
            if (scriptMembers == null)
                return null;

            return scriptMembers[1] as Type;
        }

        public bool IsInAsyncPostBack( Page page)
        {
            // A cached result is reused only for the same page instance. This check runs before
            // the null test, so a null page never matches a cached page.
            if (scriptMembers != null && scriptMembers[0] == page)
                return (bool)scriptMembers[2];

            if (page == null)
                return false;

            ScriptManager.Init(page);

            if (scriptMembers == null)
                return false;

            return (bool)scriptMembers[2];
        }

        public bool IsInsideUpdatePanelAndAsyncPostBack( Control control)
        {
            if (!IsInAsyncPostBack(control.Page))
                return false;

            return IsInsideUpdatePanel(control);
        }

        public bool IsInsideUpdatePanel( Control control)
        {
            return false;
        }

        public bool RegisterClientScriptResource( Page page, Control control,  Type type, string resource)
        {
            Type scriptManagerType = ScriptManager.GetScriptManagerType(page);
            if (scriptManagerType == null)
                return false;

            MethodInfo method = scriptManagerType.GetMethod(
                "RegisterClientScriptResource",
                new Type[] { typeof(Control),
						typeof(Type), typeof(string) });

            if (method == null)
                return false;

            // The method is invoked as a static one, with a null target. Returning true means only
            // that the call was made.
            method.Invoke(null, new object[] { control, type, resource });
            return true;
        }

        public bool RegisterClientScriptInclude( Page page,  Control control,  Type type, string key, string script)
        {
            Type scriptManagerType = ScriptManager.GetScriptManagerType(page);
            if (scriptManagerType == null)
                return false;

            MethodInfo method = scriptManagerType.GetMethod(
                "RegisterClientScriptInclude",
                new Type[] { typeof(Control),
						typeof(Type), typeof(string), typeof(string) });

            if (method == null)
                return false;

            method.Invoke(null, new object[] { control, type, key, script });
            return true;
        }


        public bool RegisterStartupScript(
            System.Web.UI.Control control, Type type, string key, string script)
        {
            Type clientAPIType = ScriptManager.GetScriptManagerType(control.Page);
            if (clientAPIType == null)
                return false;

            MethodInfo method = clientAPIType.GetMethod(
                "RegisterStartupScript",
                new Type[] { typeof(Control), typeof(Type), 
						typeof(string), typeof(string), typeof(bool) });

            if (method == null)
                return false;

            // The final false is the addScriptTags argument, so script must already contain its
            // own script tags.
            method.Invoke(null, new object[] { control, type, key, script, false });
            return true;
        }
    }
}
