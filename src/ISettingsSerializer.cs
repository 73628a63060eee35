namespace com.MelreZo.Utils
{
	/// <summary>
	/// Implement save and load and config file to Form.
	/// </summary>
	public interface ISettingsSerializer
	{
		/// <summary>
		/// Saves settings.
		/// </summary>
		bool SaveSettings();
		
		/// <summary>
		/// Loads settings.
		/// </summary>
		bool LoadSettings();
	}
}
