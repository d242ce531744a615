using System.CodeDom.Compiler;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace WelneLix
{
	public partial class MainWindow : Form
	{
		public string strInstallationPath;

		private void WriteToDebugLog(string strMessage)
		{
			// Logging failures are swallowed so a diagnostic write never interrupts the wizard.
			try
			{
				StreamWriter streamWriter = null;
				var fileStream = default(FileStream);
				var fileInfo = new FileInfo(strInstallationPath + "\\DebugLog.txt");
				if (!fileInfo.Exists)
				{
					fileStream = fileInfo.Create();
				}
				else
				{
					// FileMode.Append opens at the end, so earlier messages are kept.
					fileStream = new FileStream(strInstallationPath + "\\DebugLog.txt", FileMode.Append);
				}

				streamWriter = new StreamWriter(fileStream);
				streamWriter.WriteLine(strMessage);
				// Close flushes the buffered line to disk; without it the message may never be
				// written.
				streamWriter.Close();
			}
			catch
			{
			}
		}
	}
}
