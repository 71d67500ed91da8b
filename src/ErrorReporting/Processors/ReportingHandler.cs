using System;
using System.IO;
using System.Text;
using System.Windows.Forms; 
using ErrorReporting;
using ErrorReporting.Processors;

namespace ErrorReporting.Processors
{
	/// <summary>
	/// Allows you to report the errors that may occur in your application.
	/// </summary>
	public class ReportingHandler
	{
		// Declaration of private variables
		string smtpServer = String.Empty;	//Variable that hold the smtp server value
		string emailUserName = String.Empty; //Variable that hold the email user name value
		string emailPassword = String.Empty; //Variable that hold the email password value
		int emailPort = 25; //Variable that hold the email port value
		string emailTo = String.Empty; //Variable that hold the email to value

		/// <summary>
		/// Email smtp server. 
		/// </summary>
		public string SmtpServer
		{
			get 
			{
				return this.smtpServer;
			}
			set 
			{ 
				this.smtpServer = value; 
			}
		}

		/// <summary>
		/// Email user name to use to connect to the smtp server and send the report.
		/// </summary>
		public string EmailUserName
		{
			get 
			{
				return this.emailUserName;
			}
			set 
			{ 
				this.emailUserName = value; 
			}
		}

		/// <summary>
		/// Email password to use to connect to the smtp server and send the report.
		/// </summary>
		public string EmailPassword
		{
			get 
			{
				return this.emailPassword;
			}
			set 
			{ 
				this.emailPassword = value; 
			}
		}

		/// <summary>
		/// Email port.
		/// </summary>
		public int EmailPort
		{
			get 
			{
				return this.emailPort;
			}
			set 
			{ 
				this.emailPort = value; 
			}
		}

		/// <summary>
		/// Email to.
		/// </summary>
		public string EmailTo
		{
			get 
			{
				return this.emailTo;
			}
			set 
			{ 
				this.emailTo = value; 
			}
		}


		/// <summary>
		/// Function that checks the email settings used to send the error report.
		/// If a setting is blank, the report is written in the local error log.
		/// </summary>
		/// <param name="errorReport">Error report to send</param>
		/// <returns>True if the email settings are filled in, otherwise false</returns>
		public bool sendEmailReport(string errorReport) 
		{
			// Only this flag decides the result; the checks run in order user name, smtp server,
			// recipient, and only the first blank one is logged.
			bool isGood = false;	//Flag that indicates that email information is right

            //Verify the email user name value
			if (this.emailUserName == String.Empty)
				writeLocalReport("Error sending email report: username was blank. Report contents: " + errorReport);
			else
			{
                //Verify email smtp server value
				if(this.smtpServer == String.Empty)
					writeLocalReport("Error sending email report: smtp server was blank. Report contents: " + errorReport);
				else
				{
                    //Verify email to value
					if (this.emailTo == String.Empty)
						writeLocalReport("Error sending email report: email address was blank. Report contents: " + errorReport);
					else
						isGood = true;	//Email value's are ok
				}
			}
			
			//Report whether the email values are ok
			if (isGood == true)
				return true;
			else
				return false;
		}


        /// <summary>
		/// Function that writes a error report in a local file
		/// </summary>
		/// <param name="errorReport">Error report to write</param>
		/// <returns>True if success or false if something is wrong</returns>
		public bool writeLocalReport(string errorReport) 
		{
			// The file is opened before the try block, so a failure to open it throws to the
			// caller instead of returning false.
			StreamWriter streamWriter = null;	//Writer that allows to write in the error log file
			
			//Verify if log dir exist, If not the dir is created to store the error report
			if (Directory.Exists(Application.StartupPath + "\\ErrorLog\\") == false)
			{
				// CreateDirectory also builds any missing parent folders, so the file open below
				// finds its folder present.
				Directory.CreateDirectory(Application.StartupPath + "\\ErrorLog\\");
			}

			//Verify if log file exist, if exist then the errorReport is appended to the next
			//line else a file with the errorreport is created
			if (File.Exists(Application.StartupPath + "\\ErrorLog\\ErrorLog.txt") == true)
			{
                // Appends with UTF-8 and a 512-character buffer, so earlier reports stay in the
                // file.
                streamWriter = new StreamWriter(Application.StartupPath + "\\ErrorLog\\ErrorLog.txt", true, Encoding.UTF8, 512);
			}
			else
			{
                // This constructor creates the file and writes UTF-8 with its default buffer.
                streamWriter = new StreamWriter(Application.StartupPath + "\\ErrorLog\\ErrorLog.txt");
			}
			
            //Write the error report text in a file
			try
			{
                streamWriter.WriteLine("-----------");
                streamWriter.WriteLine(errorReport);

				// Close flushes the buffer and releases the file.
				streamWriter.Close();
			}
			catch
			{
				// Any write failure is swallowed and only reported through the return value; the
				// writer is still closed, so the file is not left locked.
				try { streamWriter.Close(); } catch { }
				return false;
			}

			return true;
		}

        /// <summary>
        /// Same as the overload above but with a caller-chosen path; its folder is not created, so
        /// it must already exist.
        /// </summary>
        public bool writeLocalReport(string errorReport, string logFile)
        {
            StreamWriter streamWriter = null;
            
            // Verify if log file exist, if exist then the errorReport is appended to the next
            // line else a file with the errorreport is created
            if (File.Exists(logFile) == true)
            {
                // Existing content is kept and the new report is added at the end.
                streamWriter = new StreamWriter(logFile, true, Encoding.UTF8, 512);
            }
            else
            {
                streamWriter = new StreamWriter(logFile);
            }

            //Write the error report text in a file
            try
            {
                streamWriter.WriteLine("-----------");
                streamWriter.WriteLine(errorReport);

                // Close flushes the buffered text to disk.
                streamWriter.Close();
            }
            catch
            {
                // The writer is still closed, so the file is not left locked.
                try { streamWriter.Close(); } catch { }
                return false;
            }

            return true;
        }
	}
}
