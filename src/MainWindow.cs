using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Aspose.Email.Clients.Exchange;
using Aspose.Email.Clients.Exchange.WebService;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;

namespace WelneLix
{
	public partial class MainWindow : Form
	{
		public string strInstallationPath;

		private const string IPF_CONTACT = "IPF.Contact";
		private const string IPF_APPOINTMENT = "IPF.Appointment";
		private const string IPF_TASK = "IPF.Task";

		// The default folders that the walk leaves out of its paths while
		// checkBox_excludeDefaultFolders is on.
		private static readonly string[] DefaultFolderNames = { "conflicts", "local failures", "server failures", "outbox", "junk e-mail", "deleted items", "sync issues", "sent items", "inbox", "drafts", "journal", "notes", "contacts", "tasks", "calendar", "ipm_commonviews", "spooler queue", "shortcuts" };

		// The saving types that the walk tells apart, in the order of comboBox_savingType's items.
		private static readonly int[] SavingTypes = { 0, 4, 9, 10, 11, 12, 15, 17, 18, 21, 22, 23, 24, 26 };

		// A date, and maybe a time, stamped at the end of a folder name: " 2024-01-05",
		// "_05.01.2024", " 2024-01-05 10-30".
		private static readonly Regex DateTimeStamp = new Regex(@"[\s_-]*\d{1,4}[-./_]\d{1,2}[-./_]\d{1,4}([\sT_]+\d{1,2}[-:._]\d{2}([-:._]\d{2})?)?$");

		// The trial build copies at most 25 items of a folder.
		private readonly bool isDemoVersion = true;

		private PersonalStorage sourcePst;
		private PersonalStorage ReadPST;
		private List<PersonalStorage> filledPsts = new List<PersonalStorage>();
		private FolderInfo rootFolderInfo_Write;
		private string strFileName;
		private string temp_strFileName;
		private string tmpPath;
		private List<string> ListSelectedPath = new List<string>();
		private int selectedSavingType;
		private bool isKeepFolderHierarchy;
		private bool specifyDate;
		private DateTime fromDateTmp;
		private DateTime toDateTmp;
		private long setSizeLimit;
		private bool customizeOPTION;
		private bool isFilterApplied;
		private EWSClient Client;
		private ExchangeMailboxInfo mailboxInfo;
		private string strRootFolderName;
		private string strDestinationFolder;
		private string FNameMsg;
		private string folderpathstring;
		private string strRecent;
		private string strIcalFileName;
		private string strIcalFolderPath;
		private FileStream objFileStream;
		private string destinationFolderPathName;
		private List<string> listStr = new List<string>();
		private string strCurrentFolderWithSlash;
		private string fromSlashtoBackSlash;
		private bool bStop;
		private bool isTerminate;

		public MainWindow()
		{
			InitializeComponent();
			strInstallationPath = Application.StartupPath;
			comboBox_savingType.SelectedIndex = 0;
		}

		private void button_load_Click(object sender, EventArgs e)
		{
			treeView_folders.Nodes.Clear();
			try
			{
				using (PersonalStorage pst = PersonalStorage.FromFile(textBox_source.Text.Trim()))
				{
					AddFolderNode(treeView_folders.Nodes, pst.RootFolder);
				}
				treeView_folders.ExpandAll();
			}
			catch (Exception ex)
			{
				ShowError(ex);
			}
		}

		private void AddFolderNode(TreeNodeCollection nodes, FolderInfo folderInfo)
		{
			// A folder with no name gets the name the walk gives it, so that their paths match.
			TreeNode node = nodes.Add(folderInfo.DisplayName.Length == 0 ? "Missing in header" : folderInfo.DisplayName);
			foreach (FolderInfo subFolder in folderInfo.GetSubFolders())
			{
				AddFolderNode(node.Nodes, subFolder);
			}
		}

		// Adds the checked folders to ListSelectedPath in the walk's own strTreePath form.
		private void CollectSelectedPaths(TreeNodeCollection nodes, string strTreePath)
		{
			foreach (TreeNode node in nodes)
			{
				string strNodePath = strTreePath;
				if (!(checkBox_excludeDefaultFolders.Checked && Array.IndexOf(DefaultFolderNames, node.Text.ToLower()) >= 0))
				{
					strNodePath = strNodePath + "\\" + node.Text;
				}
				if (node.Checked)
				{
					ListSelectedPath.Add(strNodePath);
				}
				CollectSelectedPaths(node.Nodes, strNodePath);
			}
		}

		private void button_convert_Click(object sender, EventArgs e)
		{
			bStop = false;
			isTerminate = false;
			selectedSavingType = SavingTypes[comboBox_savingType.SelectedIndex];
			isKeepFolderHierarchy = checkBox_keepFolderHierarchy.Checked;
			customizeOPTION = checkBox_applyFilters.Checked;
			specifyDate = checkBox_dateFilter.Checked;
			isFilterApplied = customizeOPTION && specifyDate;
			fromDateTmp = dateTimePicker_from.Value;
			toDateTmp = dateTimePicker_to.Value;
			setSizeLimit = checkBox_splitBySize.Checked ? (long)numericUpDown_splitSize.Value : 0;
			strDestinationFolder = textBox_destination.Text.Trim();
			string strSourcePath = textBox_source.Text.Trim();
			strRootFolderName = Path.GetFileNameWithoutExtension(strSourcePath);
			folderpathstring = Path.GetFileName(strSourcePath) + "\\";
			FNameMsg = Path.Combine(Path.GetTempPath(), "WelneLix");
			ListSelectedPath.Clear();
			CollectSelectedPaths(treeView_folders.Nodes, string.Empty);
			listBox_progress.Items.Clear();
			try
			{
				sourcePst = PersonalStorage.FromFile(strSourcePath);
				rootFolderInfo_Write = null;
				if (selectedSavingType == 0 && !checkBox_separatePst.Checked)
				{
					Directory.CreateDirectory(strDestinationFolder);
					strFileName = strDestinationFolder + "\\" + strRootFolderName + ".pst";
					temp_strFileName = strFileName;
					tmpPath = strRootFolderName;
					ReadPST = PersonalStorage.Create(strFileName, FileFormatVersion.Unicode);
					rootFolderInfo_Write = ReadPST.RootFolder;
				}
				if (selectedSavingType == 11 || selectedSavingType == 15 || selectedSavingType == 24)
				{
					Client = EWSClient.GetEWSClient(textBox_mailbox.Text.Trim());
					mailboxInfo = Client.GetMailboxInfo();
				}
				// The walk splits the source path at '\'.
				ReadFolderStructure(selectedSavingType, sourcePst.RootFolder, sourcePst, rootFolderInfo_Write, strDestinationFolder, "", "", null, null, strSourcePath.Replace('/', '\\'));
			}
			catch (Exception ex)
			{
				ShowError(ex);
			}
			finally
			{
				foreach (PersonalStorage filledPst in filledPsts)
				{
					filledPst.Dispose();
				}
				filledPsts.Clear();
				if (ReadPST != null)
				{
					ReadPST.Dispose();
					ReadPST = null;
				}
				if (sourcePst != null)
				{
					sourcePst.Dispose();
					sourcePst = null;
				}
			}
		}

		private void button_stop_Click(object sender, EventArgs e)
		{
			bStop = true;
		}

		private void ShowError(Exception ex)
		{
			WriteToDebugLog(ex.ToString());
			MessageBox.Show(ex.Message, Text);
		}

		private void DisplayValuesProgressBar(string strText)
		{
			listBox_progress.Items.Add(strText);
			Application.DoEvents();
		}

		private void CollectionListCount(int count)
		{
			label_count.Text = count >= 0 ? strRecent + ": " + count : strRecent;
		}

		// Shows the folder and the filter in force, and starts a new count of refused items.
		private void FilterCollecion(string folderName)
		{
			listStr.Clear();
			string strFilter = folderName;
			if (isFilterApplied)
			{
				strFilter = strFilter + "  " + fromDateTmp.ToShortDateString() + " - " + toDateTmp.ToShortDateString();
			}
			if (checkBox_FilterSubstringTextbox.Checked)
			{
				strFilter = strFilter + "  \"" + textBox_filter.Text + "\"";
			}
			DisplayValuesProgressBar(strFilter);
		}

		// False for an item outside the date window (whole days) or, with the filter text on,
		// one whose sender and subject both lack that text; a refused item's sender goes into listStr.
		private bool CheckSelectedDateOrNot(MapiMessage mapiMsg, string strFrom, DateTime date)
		{
			bool isSelected = !(specifyDate && IsOutsideDays(date, fromDateTmp, toDateTmp));
			string strFilter = textBox_filter.Text;
			if (checkBox_FilterSubstringTextbox.Checked && strFrom.IndexOf(strFilter, StringComparison.OrdinalIgnoreCase) < 0 && mapiMsg.Subject.IndexOf(strFilter, StringComparison.OrdinalIgnoreCase) < 0)
			{
				isSelected = false;
			}
			if (!isSelected)
			{
				listStr.Add(strFrom);
			}
			return isSelected;
		}

		// The date window counts whole days.
		private static bool IsOutsideDays(DateTime date, DateTime fromDate, DateTime toDate)
		{
			return date.Date < fromDate.Date || date.Date > toDate.Date;
		}

		// Once the output file has reached the size limit, the rest goes to the next free
		// "<name>_1.pst", "<name>_2.pst", ... After a split, each folder's items go into the newest
		// file, under its path rebuilt there from the folders that file already holds.
		private void CheckPstSize(ref FolderInfo folderInfo_Write, string strTreePath, string strCurrentFolder, FolderInfo folderInfo)
		{
			if (ReadPST == null || setSizeLimit <= 0)
			{
				return;
			}
			if (new FileInfo(strFileName).Length >= setSizeLimit * 1024)
			{
				// The walk may still hold the filled file's folders, so it is closed at the end.
				filledPsts.Add(ReadPST);
				for (int i = 1; File.Exists(strFileName); i++)
				{
					strFileName = temp_strFileName.Substring(0, temp_strFileName.Length - 4) + "_" + i + ".pst";
				}
				ReadPST = PersonalStorage.Create(strFileName, FileFormatVersion.Unicode);
				ReadPST.Store.ChangeDisplayName(tmpPath);
				rootFolderInfo_Write = ReadPST.RootFolder;
			}
			else if (strFileName == temp_strFileName)
			{
				return;
			}
			folderInfo_Write = rootFolderInfo_Write;
			string[] folderNames = strCurrentFolder.Split('\\');
			for (int i = 0; i < folderNames.Length; i++)
			{
				FolderInfo subFolder = folderInfo_Write.GetSubFolder(folderNames[i]);
				if (subFolder != null)
				{
					folderInfo_Write = subFolder;
				}
				else if (i < folderNames.Length - 1)
				{
					folderInfo_Write = folderInfo_Write.AddSubFolder(folderNames[i]);
				}
				else
				{
					folderInfo_Write = folderInfo_Write.AddSubFolder(folderNames[i], folderInfo.ContainerClass);
				}
			}
		}

		// Returns the name without the date (and time) stamp at its end, or "" when it has none.
		private string ReplaceDateTime(ref string strName)
		{
			Match match = DateTimeStamp.Match(strName);
			return match.Success && match.Index > 0 ? strName.Substring(0, match.Index) : string.Empty;
		}

		// The mailbox's own names of its well-known folders, which may be localised.
		private void GetLocalizedFolderNames(ref string deletedItemsName, ref string inboxName, ref string outboxName, ref string draftsName, ref string sentItemsName, ref string calendarName, ref string contactsName)
		{
			deletedItemsName = Client.GetFolderInfo(mailboxInfo.DeletedItemsUri).DisplayName;
			inboxName = Client.GetFolderInfo(mailboxInfo.InboxUri).DisplayName;
			outboxName = Client.GetFolderInfo(mailboxInfo.OutboxUri).DisplayName;
			draftsName = Client.GetFolderInfo(mailboxInfo.DraftsUri).DisplayName;
			sentItemsName = Client.GetFolderInfo(mailboxInfo.SentItemsUri).DisplayName;
			calendarName = Client.GetFolderInfo(mailboxInfo.CalendarUri).DisplayName;
			contactsName = Client.GetFolderInfo(mailboxInfo.ContactsUri).DisplayName;
		}

		// The fallback when the mailbox refuses a folder: its items go to one iCalendar file,
		// strDestinationFolder\strIcalFolderPath\strIcalFileName.ics, a VEVENT per item.
		private void SaveforcontentIcal(int iSavingType, FileStream objFileStream, ref ExchangeFolderInfo fldInComm, string strIcalFolderPath, FolderInfo folderInfo, string strIcalFileName, string strDestinationFolder, bool customizeOPTION, bool specifyDate, DateTime fromDateTmp, DateTime toDateTmp, long setSizeLimit)
		{
			string strFolder = strDestinationFolder + "\\" + strIcalFolderPath;
			Directory.CreateDirectory(strFolder);
			objFileStream = new FileStream(strFolder + "\\" + strIcalFileName + ".ics", FileMode.Create, FileAccess.Write);
			using (var streamWriter = new StreamWriter(objFileStream))
			{
				// iCalendar lines end in CRLF.
				streamWriter.NewLine = "\r\n";
				streamWriter.WriteLine("BEGIN:VCALENDAR");
				streamWriter.WriteLine("VERSION:2.0");
				int rowCount = 0;
				foreach (MessageInfo item in folderInfo.GetContents(true))
				{
					streamWriter.Flush();
					if (setSizeLimit > 0 && objFileStream.Length >= setSizeLimit * 1024)
					{
						break;
					}
					// The trial build copies at most 25 items of a folder, as the walk does.
					if (isDemoVersion && rowCount >= 25)
					{
						break;
					}
					rowCount++;
					MapiMessage mapiMsg = sourcePst.ExtractMessage(item);
					DateTime deliveryTime = mapiMsg.DeliveryTime;
					if (customizeOPTION && specifyDate && IsOutsideDays(deliveryTime, fromDateTmp, toDateTmp))
					{
						continue;
					}
					streamWriter.WriteLine("BEGIN:VEVENT");
					streamWriter.WriteLine("SUMMARY:" + mapiMsg.Subject);
					streamWriter.WriteLine("DTSTART:" + deliveryTime.ToString("yyyyMMdd'T'HHmmss"));
					streamWriter.WriteLine("END:VEVENT");
				}
				streamWriter.WriteLine("END:VCALENDAR");
			}
		}

		private void WriteToDebugLog(string strMessage)
		{
			// Logging failures are swallowed so a diagnostic write never interrupts the wizard.
			try
			{
				FileStream fileStream;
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

				var streamWriter = new StreamWriter(fileStream);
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
