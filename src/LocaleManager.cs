using System;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.Reflection;
using log4net;

namespace com.MelreZo.Utils
{
	public class LocaleManager
	{
		private static readonly ILog _Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
			
		private ResourceManager _Resources = null;
		/// <summary>
		/// Initialize the LocaleManager
		/// </summary>
		/// <param name="culture">set the culture</param>
		public LocaleManager(string culture)
		{
			try
			{
				// Strings come from the resources named after this type in its assembly.
				_Resources = new ResourceManager(this.GetType());
				// The culture is set for the calling thread only; an unknown culture name falls
				// back to en-US.
				Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
			}
			catch(Exception exc)
			{
				Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
				_Log.Error("",exc);
			}
		}
		/// <summary>
		/// gets the message from the external resx file
		/// </summary>
		/// <param name="sResourceName"></param>
		/// <returns>the message which is defined in the resx in the right culture </returns>
		public string GetMessage(string sResourceName)
		{
			try
			{
				// A missing entry returns the key itself, so callers always get a non-null string.
				string erg = _Resources.GetString(sResourceName);
				if (erg == null)
					return sResourceName;
				else 
					return erg;
			}
			catch(Exception exc)
			{
				_Log.Debug("",exc);
				return sResourceName;
			}
		}

		public string GetFormatMessage(string sResourceName, params object[] args)
		{
			string sContent = string.Empty;
			string sFullContent = string.Empty;
			try
			{
				// Unlike GetMessage, a missing entry here leaves null, and no fallback to the key
				// is made.
				sContent = _Resources.GetString(sResourceName);
			}
			catch(Exception exc)
			{
				_Log.Debug("",exc);
			}
			try
			{
				// Assigned first so that if formatting fails, the raw unformatted text is still
				// returned.
				sFullContent = sContent;
				sFullContent = string.Format(sContent,args);
			}
			catch(Exception exc)
			{
				_Log.Debug("",exc);
			}
			return sFullContent;
		}
	}
}
