using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using com.MelreZo.Utils.Resources;
using log4net;
using log4net.Config;

namespace com.MelreZo.Utils.Example
{
	/// <summary>
	/// A form that keeps its size in settings.xml, shows tooltips that a check box turns off and
	/// on, takes its texts from LocaleManager and paints shapes, a colour and a bitmap.
	/// </summary>
	public class ExampleForm : Form, ISettingsSerializer
	{
		/// <summary>
		///  A logger.
		/// </summary>
		private static readonly ILog _Log = 
			LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// The settings file beside the exe.
		/// </summary>
		private string _SettingsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.xml");

		/// <summary>
		/// Holds the settings and the tooltips.
		/// </summary>
		private ToolTipsManager _ToolTips = new ToolTipsManager();

		/// <summary>
		/// The shape colour and the bitmap.
		/// </summary>
		private ImgResourceManager _Images = new ImgResourceManager(Assembly.GetExecutingAssembly());

		private CheckBox _ShowToolTips = new CheckBox();

		/// <summary>
		/// Builds the form with the texts of the given culture.
		/// </summary>
		/// <param name="culture">Culture name, such as de-DE.</param>
		public ExampleForm(string culture)
		{
			LocaleManager locale = new LocaleManager(culture);
			_Images.AddColor("Shape", Color.SteelBlue);
			_Images.AddBitmap("Logo", "com.MelreZo.Utils.Example.Logo.png");

			Text = locale.GetMessage("Title");
			ClientSize = new Size(560, 220);
			_ShowToolTips.Text = locale.GetMessage("ShowToolTips");
			_ShowToolTips.Checked = true;
			_ShowToolTips.AutoSize = true;
			_ShowToolTips.Location = new Point(10, 10);
			_ShowToolTips.CheckedChanged += new EventHandler(ShowToolTipsChanged);
			Label savedIn = new Label();
			savedIn.Text = locale.GetFormatMessage("SettingsSavedIn", _SettingsPath);
			savedIn.AutoSize = true;
			savedIn.Location = new Point(10, 40);
			Controls.Add(_ShowToolTips);
			Controls.Add(savedIn);
			_ToolTips.SetToolTip(_ShowToolTips, locale.GetMessage("ShowToolTipsHint"));
			_ToolTips.SetToolTip(this, locale.GetMessage("ShapesHint"));

			Load += delegate { LoadSettings(); };
			FormClosing += delegate { SaveSettings(); };
		}

		/// <summary>
		/// Loads settings.xml, creating it when missing, and restores the window's size.
		/// </summary>
		public bool LoadSettings()
		{
			if (!_ToolTips.Load(_SettingsPath))
				return false;
			try
			{
				Size = new Size(_ToolTips.GetIntValue("Window.Size.Width"), _ToolTips.GetIntValue("Window.Size.Height"));
			}
			catch (Exception)
			{
				_Log.Info("No window size saved yet");
			}
			return true;
		}

		/// <summary>
		/// Stores the window's size and saves settings.xml.
		/// </summary>
		public bool SaveSettings()
		{
			_ToolTips.SetValue("Window.Size.Width", Width);
			_ToolTips.SetValue("Window.Size.Height", Height);
			return _ToolTips.Save(_SettingsPath);
		}

		private void ShowToolTipsChanged(object sender, EventArgs e)
		{
			if (_ShowToolTips.Checked)
				_ToolTips.EnableToolTips();
			else
				_ToolTips.DisableToolTips();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			using (Brush brush = new SolidBrush(_Images.GetColor("Shape")))
			{
				e.Graphics.FillPath(brush, DrawUtils.GetRoundedRect(new RectangleF(20, 80, 100, 40)));
				e.Graphics.FillPath(brush, DrawUtils.GetHexagon(new RectangleF(160, 80, 100, 40)));
				e.Graphics.FillPath(brush, DrawUtils.GetRigthArrow(new RectangleF(20, 140, 100, 40)));
			}
			e.Graphics.DrawImage(_Images.GetBitmap("Logo"), 180, 150);
		}

		/// <summary>
		/// Starts the form in the culture named by the first argument, en-US when none.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			BasicConfigurator.Configure();
			Application.Run(new ExampleForm(args.Length > 0 ? args[0] : "en-US"));
		}
	}
}
