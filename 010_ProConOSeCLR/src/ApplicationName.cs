using pcosWrap;

namespace ProConOS_eCLR
{
	/// <summary>
	/// Contains the names of the IEC Project, the IEC Configuration and the IEC Resource.
	/// </summary>
	public struct ApplicationName
	{
		public static System.Iec61131Lib.IecString80 ProjectName;
		public static System.Iec61131Lib.IecString80 ConfigurationName;
		public static System.Iec61131Lib.IecString80 ResourceName;

		/// <summary>
		/// The static constructor runs before first access to any field, so each name's
		/// 80-character limit is set before the runtime writes it.
		/// </summary>
		static ApplicationName()
		{
			// The default value of IecString80 leaves maximumLength at zero.
			ApplicationName.ProjectName.s.maximumLength = 80;
			ApplicationName.ConfigurationName.s.maximumLength = 80;
			ApplicationName.ResourceName.s.maximumLength = 80;
		}

	}
}
