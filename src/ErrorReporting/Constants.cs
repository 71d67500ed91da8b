namespace ErrorReporting
{
	public static class Constants
	{
		/// <summary>
		/// Log type for simple error logging, only with error message, source method, date and time.
		/// </summary>
		public const int LOGSIMPLE = 0;

		/// <summary>
		/// Log type for extended error logging, with error message, source method, date and time
		/// and all the information about the error itself.
		/// </summary>
		public const int LOGEXTENDED = 1;
	}
}
