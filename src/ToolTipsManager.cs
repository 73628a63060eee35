using System;
using System.Reflection;
using System.Collections;
using System.Windows.Forms;
using log4net;

namespace com.MelreZo.Utils
{
	/// <summary>
	/// Implements tooltip functionality.
	/// </summary>
	public class ToolTipsManager : SettingsManagerBase
	{
		/// <summary>
		///  A logger.
		/// </summary>
		private static readonly ILog _Log = 
			LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
		
		/// <summary>
		/// Base tooltip object.
		/// </summary>
		private ToolTip _ToolTip;
		
		/// <summary>
		/// Contains all Name-Value pairs of a control-tooltip.
		/// </summary>
		private Hashtable _Hashtable;
		
		/// <summary>
		/// True/False depending on if tooltips are enabled.
		/// </summary>
		private bool _Enabled = true;

		/// <summary>
		/// Init base stuff (tooltip, hashtable).
		/// </summary>
		public ToolTipsManager()
		{
			try
			{
				_ToolTip = new ToolTip();
				_Hashtable = new Hashtable();
			}
			catch (Exception err)
			{
				_Log.Error(err);
			}
		}

		/// <summary>
		/// Assign new tooltip to request control, and save it into a hashtable.
		/// </summary>
		/// <param name="control">Control to assign tooltip.</param>
		/// <param name="toolTip">Tooltip string.</param>
		public void SetToolTip(Control control, string toolTip)
		{
			// The hashtable is always updated, even when tooltips are off. This lets
			// EnableToolTips restore every text set while they were disabled.
			_Hashtable[control] = toolTip;
			// While disabled, nothing is shown, and the text is only recorded.
			if (!_Enabled) return;
			_ToolTip.SetToolTip(control, toolTip);
		}
		
		/// <summary>
		/// Disable tooltips, but leave hashtable untouched.
		/// </summary>
		public void DisableToolTips()
		{
			try
			{
				// RemoveAll clears every tooltip on the ToolTip object, but _Hashtable keeps the
				// texts for EnableToolTips.
				_ToolTip.RemoveAll();
				_Enabled = false;
			}
			catch (Exception err)
			{
				_Log.Error(err);
			}
		}
		
		/// <summary>
		/// Enable tooltips and reload saved tooltips from hashtable.
		/// </summary>
		public void EnableToolTips()
		{
			try
			{
				_Enabled = true;
				// Reapplies every stored text. Controls that were disposed stay as keys and are
				// set again, and an exception stops the loop at that point.
				foreach (Control key in _Hashtable.Keys)
				{
					_ToolTip.SetToolTip(key, (string)_Hashtable[key]);
				}
			}
			catch (Exception err)
			{
				_Log.Error(err);
			}
		}
	}
}
