/*
 * Walks one folder of an Aspose.Email PersonalStorage (PST) source and then, by recursion, each of
 * its subfolders, exporting what the user selected. For every folder it extends the running path
 * strings (strCurrentFolder, strTreePath, folderPath) and checks them against ListSelectedPath to
 * decide whether the folder and its items are selected. It then prepares a destination chosen by
 * iSavingType: a new PST per folder, a subfolder under folderInfo_Write, a mailbox folder made
 * through Client, or local directories and mbox-style files. Items are paged out of the folder,
 * and only in mode 0 are they added to folderInfo_Write here. Each child call gets the values this
 * level computed, while shared fields such as isTerminate, ReadPST and rootFolderInfo_Write carry
 * state across calls, and nearly every failure is caught and ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Aspose.Email.Storage.Pst;
using Aspose.Email.Clients.Exchange;
using Aspose.Email.Mime;
using Aspose.Email;
using Aspose.Email.Clients;
using Aspose.Email.Mapi;
using System.Threading;
using Aspose.Email.Storage.Mbox;
using System.Windows.Forms;
using Aspose.Email.Clients.Imap;

namespace WelneLix
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Handles folderInfo and then recurses into its subfolders with the same pst, Client
        /// settings and strSourcePath. iSavingType picks the kind of destination. folderInfo_Write
        /// is the PST folder that new items go into, folderPath is the local output directory,
        /// strTreePath is the selection key and strCurrentFolder is the display path, each built up
        /// level by level from the caller's values. The method returns nothing and reports only
        /// through DisplayValuesProgressBar and the shared fields it sets.
        /// </summary>
        public void ReadFolderStructure(int iSavingType, FolderInfo folderInfo, PersonalStorage pst, FolderInfo folderInfo_Write, string folderPath, string strTreePath, string strCurrentFolder, ExchangeFolderInfo parentOffice365Folder, ImapClient clientImapTarget, string strSourcePath)
        {
            // Any exception that escapes the inner handlers ends the work on this folder and on
            // every subfolder not yet reached, and it is swallowed here, so the calling level sees
            // a normal return and goes on to the next sibling.
            try
            {
                // FNameMsg\Temp is reset on every call, so it is emptied once per folder visited
                // rather than once per run, and each recursive call wipes whatever an earlier
                // folder left there.
                string tempFolder = FNameMsg;
                tempFolder += @"\Temp";
                try
                {
                    if (!Directory.Exists(tempFolder))
                    {
                        Directory.CreateDirectory(tempFolder);
                    }
                    else
                    {
                        // An existing Temp folder is deleted with its contents and created again,
                        // which leaves it empty. Any I/O error in either step is ignored and
                        // processing goes on.
                        Directory.Delete(tempFolder, true);
                        Directory.CreateDirectory(tempFolder);
                    }
                }
                catch { }
                // isTerminate is a shared flag that the item loop sets when the source reports too
                // many outstanding calls. Once it is set, every later call, including each
                // remaining subfolder, stops here after the Temp reset and does nothing more.
                if (isTerminate)
                {
                    return;
                }
                // folderInfo_O keeps the folder as it was passed in. The item loop's error handler
                // restores folderInfo from it before the subfolder walk, and the folder-creation
                // retry hands it to SaveforcontentIcal.
                FolderInfo folderInfo_O = folderInfo;
                // FStr and writer are locals, so a stream or writer opened for this folder belongs
                // to this call alone. It is closed by this call and never handed to subfolders.
                FileStream FStr = null;
                // fldInComm starts as an empty ExchangeFolderInfo and is replaced by the folder
                // that Client finds or creates. The create branches below call CreateFolder only
                // when FolderExists leaves it null.
                ExchangeFolderInfo fldInComm = new ExchangeFolderInfo();
                // isSeparateCalendarFolder becomes true only for appointment folders in modes 9
                // and 23, and it then skips the ordinary directory creation for this folder.
                bool isSeparateCalendarFolder = false;
                string destinationFolderPath = string.Empty;
                MboxrdStorageWriter writer = null;
                String str = folderInfo.DisplayName;
                // A folder with an empty DisplayName is named Missing in header, so the path
                // strings and file names built from it never get an empty segment.
                if (str.Length == 0)
                {
                    str = "Missing in header";
                }
                bool isFolderIncluded = true;
                // When excludeDefaultFolders is checked, a folder whose lower-cased name is one of
                // these eighteen defaults adds nothing to strCurrentFolder, so its children appear
                // one level higher in every path built from it. The comparison is exact, so Inbox
                // matches but Inbox 2 does not.
                if ((str.ToLower() == "conflicts" || str.ToLower() == "local failures" || str.ToLower() == "server failures" || str.ToLower() == "outbox" || str.ToLower() == "junk e-mail" || str.ToLower() == "deleted items" || str.ToLower() == "sync issues" || str.ToLower() == "sent items" || str.ToLower() == "inbox" || str.ToLower() == "drafts" || str.ToLower() == "journal" || str.ToLower() == "notes" || str.ToLower() == "contacts" || str.ToLower() == "tasks" || str.ToLower() == "calendar" || str.ToLower() == "ipm_commonviews" || str.ToLower() == "spooler queue" || str.ToLower() == "shortcuts") && checkBox_excludeDefaultFolders.Checked)
                {
                }
                else
                {
                    // A backslash is added only when there is already a prefix, so a call that
                    // starts from an empty value yields a bare name and deeper calls yield
                    // Parent\Child.
                    if (strCurrentFolder.Length > 0)
                        strCurrentFolder = strCurrentFolder + @"\";
                    strCurrentFolder = strCurrentFolder + str;
                }
                // strRecent is a shared display copy of the current path. A path over 40
                // characters keeps only its last 40, with three dots in front. For a 50-character
                // path, Remove(0, 10) drops the first 10 characters and the result is 43
                // characters long.
                strRecent = strCurrentFolder;
                if (strRecent.Length > 40)
                {
                    strRecent = strRecent.Remove(0, strRecent.Length - 40);
                    strRecent = "..." + strRecent;
                }
                // CollectionListCount is called with -2 once per folder before any item work; the
                // item loop later calls it with 0 or with the running row count.
                CollectionListCount(-2);
                // oldTreePath holds the name before the sanitizing and renaming below change str,
                // so strTreePath always uses the unedited display name, and ListSelectedPath
                // entries are compared against that.
                string oldTreePath = str;
                // This is the same default-name test as above. A false isFolderIncluded skips
                // this folder's own selection and items, but its subfolders are still walked at
                // the end.
                if ((str.ToLower() == "conflicts" || str.ToLower() == "local failures" || str.ToLower() == "server failures" || str.ToLower() == "outbox" || str.ToLower() == "junk e-mail" || str.ToLower() == "deleted items" || str.ToLower() == "sync issues" || str.ToLower() == "sent items" || str.ToLower() == "inbox" || str.ToLower() == "drafts" || str.ToLower() == "journal" || str.ToLower() == "notes" || str.ToLower() == "contacts" || str.ToLower() == "tasks" || str.ToLower() == "calendar" || str.ToLower() == "ipm_commonviews" || str.ToLower() == "spooler queue" || str.ToLower() == "shortcuts") && checkBox_excludeDefaultFolders.Checked)
                {
                    isFolderIncluded = false;
                }
                else
                {
                    // Each included level adds a leading backslash, so starting from an empty
                    // caller value a root folder named PST gives \PST and its Inbox gives
                    // \PST\Inbox. Excluded defaults add no segment, so the tree paths of their
                    // children skip them.
                    strTreePath = strTreePath + '\\' + oldTreePath;
                }
                // With filters applied, an empty folder that has no subfolders is skipped entirely.
                if (isFolderIncluded && !(checkBox_applyFilters.Checked && folderInfo.ContentCount == 0 && folderInfo.HasSubFolders == false))
                {
                    // isSelected is true only when some selected path matches. The loop stops at
                    // the first match, and with no match it keeps the false value from the last
                    // comparison.
                    bool isSelected = false;
                    for (int j = 0; j < ListSelectedPath.Count; j++)
                    {
                        // This is a prefix test on whole segments of the tree path, so every
                        // ancestor of a selected path also counts as selected. For example, a
                        // selected "\PST\Inbox\A" matches the tree path "\PST\Inbox".
                        isSelected = (ListSelectedPath[j].ToLower() + '\\').StartsWith(strTreePath.ToLower() + '\\');
                        if (isSelected)
                        {
                            // In modes 0, 10, 11, 21 and 24, or whenever keepDefaultFolders is
                            // checked, Inbox, Sent Items and Deleted Items are unselected, so no
                            // destination folder of their own is made. This affects only the
                            // destination setup below, because the later exact-path test decides
                            // whether their items are exported. In mode 0, for example, their
                            // items then go into the folderInfo_Write the caller passed in.
                            if (iSavingType == 0 || iSavingType == 10 || iSavingType == 11 || iSavingType == 21 || iSavingType == 24 || checkBox_keepDefaultFolders.Checked)
                            {
                                if (str.ToLower() == "inbox" || str.ToLower() == "sent items" || str.ToLower() == "deleted items")
                                {
                                    isSelected = false;
                                    if (iSavingType == 10)
                                    {
                                        // Mode 10 also removes the folder's name from
                                        // strCurrentFolder. String.Replace removes every
                                        // occurrence of the name, wherever it sits in the path, so
                                        // PST\Inbox becomes PST\ with a trailing backslash.
                                        strCurrentFolder = strCurrentFolder.Replace(str, "");
                                    }
                                }

                                // In mode 10 always, and in modes 11, 21 and 24 when
                                // removeTopFolder is checked, the same three names are stripped
                                // from strCurrentFolder. Children therefore receive a path without
                                // that segment.
                                if (iSavingType == 10 || (checkBox_removeTopFolder.Checked && (iSavingType == 11 || iSavingType == 24 || iSavingType == 21)))
                                {
                                    if (str.ToLower() == "inbox" || str.ToLower() == "sent items" || str.ToLower() == "deleted items")
                                    {
                                        strCurrentFolder = strCurrentFolder.Replace(str, "");
                                        isSelected = false;
                                    }
                                }
                            }
                            // Only the first matching selected path is examined; later entries in
                            // ListSelectedPath cannot change the result.
                            break;
                        }
                    }
                    // With separatePst checked, each selected folder gets its own new PST file,
                    // and folderInfo_Write is switched to that file's root. This folder's items
                    // and, through the recursive calls, its subfolders are then written into it,
                    // until a selected subfolder opens a newer file.
                    if (checkBox_separatePst.Checked && isSelected)
                    {
                        try
                        {
                            if (str.Length > 0)
                            {
                                // The name is trimmed, and each character that Windows rejects in
                                // file names, plus tab, newline and carriage return, becomes an
                                // underscore, because str becomes the PST file name below. For
                                // example, Q1: Plans/Notes becomes Q1_ Plans_Notes.
                                str = str.Trim();
                                str = str.Replace(':', '_');
                                str = str.Replace('*', '_');
                                str = str.Replace('?', '_');
                                str = str.Replace('>', '_');
                                str = str.Replace('<', '_');
                                str = str.Replace('|', '_');
                                str = str.Replace('"', '_');
                                str = str.Replace('\\', '_');
                                str = str.Replace('/', '_');
                                str = str.Replace('\t', '_');
                                str = str.Replace('\n', '_');
                                str = str.Replace('\r', '_');
                            }
                        }
                        catch { }
                        string sourceFileName = string.Empty;
                        // sourceFileName is the last segment of strSourcePath with its final four
                        // characters dropped, so Archive.pst gives Archive. With no backslash in
                        // the path it stays empty. A last segment shorter than four characters
                        // throws, and the method's outer catch swallows that.
                        int index = strSourcePath.LastIndexOf('\\');
                        if (index != -1)
                        {
                            sourceFileName = strSourcePath.Substring(index + 1);
                            sourceFileName = sourceFileName.Substring(0, sourceFileName.Length - 4);
                        }
                        string filePath = string.Empty;
                        // filePath is strCurrentFolder without its last segment, so PST\Inbox\Work
                        // gives PST\Inbox, and the new file lands in a directory tree that mirrors
                        // the folder's parents.
                        index = strCurrentFolder.LastIndexOf('\\');
                        if (index != -1)
                        {
                            filePath = strCurrentFolder.Substring(0, index);
                        }
                        // The ReadPST opened earlier, if any, is disposed before the shared field
                        // is pointed at a new file, so the earlier output file is released first.
                        if (ReadPST != null)
                            ReadPST.Dispose();
                        if (!Directory.Exists(textBox_destination.Text.Trim()))
                        {
                            Directory.CreateDirectory(textBox_destination.Text.Trim());
                        }
                        string finalPath = string.Empty;
                        // finalPath is destination\sourceFileName\filePath, or
                        // destination\sourceFileName for a top-level folder. For example,
                        // destination Out, source Archive.pst and folder PST\Inbox\Work give
                        // Out\Archive\PST\Inbox.
                        if (filePath.Length > 0)
                        {
                            finalPath = textBox_destination.Text.Trim() + @"\" + sourceFileName + @"\" + filePath;
                        }
                        else
                        {
                            finalPath = textBox_destination.Text.Trim() + @"\" + sourceFileName;
                        }
                        if (!Directory.Exists(finalPath))
                        {
                            try
                            {
                                Directory.CreateDirectory(finalPath);
                            }
                            catch
                            {
                                // If creating the mirrored directory throws, the file is placed
                                // directly in the per-source directory instead, and that
                                // directory's existence is not checked again here.
                                finalPath = textBox_destination.Text.Trim() + @"\" + sourceFileName;
                            }
                        }
                        string FilePathAndName = finalPath + @"\" + str + @".pst";

                        // An existing Name.pst is not overwritten. Name_1.pst, Name_2.pst and so
                        // on are tried up to Name_99.pst, and the loop stops at the first free
                        // name. If all 99 are taken, the last name tried is kept.
                        if (File.Exists(FilePathAndName))
                        {
                            for (int i = 1; i < 100; i++)
                            {
                                FilePathAndName = finalPath + @"\" + str + "_" + i.ToString() + @".pst";
                                sourceFileName = sourceFileName + "_" + i.ToString();
                                if (File.Exists(FilePathAndName))
                                {
                                    continue;
                                }
                                else
                                {
                                    break;
                                }
                            }

                        }
                        // strFileName, temp_strFileName and tmpPath are shared fields that now
                        // point at the new file path and the sanitized folder name.
                        strFileName = FilePathAndName;
                        temp_strFileName = strFileName;
                        tmpPath = str;
                        // The new file is created in Unicode format and its store display name is
                        // set to the sanitized folder name. Both folderInfo_Write and
                        // rootFolderInfo_Write then point at its root folder.
                        ReadPST = PersonalStorage.Create(FilePathAndName.Trim(), FileFormatVersion.Unicode);

                        ReadPST.Store.ChangeDisplayName(str);
                        folderInfo_Write = ReadPST.RootFolder;
                        rootFolderInfo_Write = folderInfo_Write;
                    }
                    // Mode 0 writes into a PST. A selected folder gets a matching subfolder under
                    // folderInfo_Write, and because folderInfo_Write is passed on, each child
                    // nests under the folder made here.
                    if (iSavingType == 0)
                    {
                        if (isSelected)
                        {
                            // With isKeepFolderHierarchy, the folder is rebuilt from
                            // rootFolderInfo_Write along its full path. Folders that already exist
                            // by name are reused, so a segment that an earlier folder created is
                            // not duplicated.
                            if (isKeepFolderHierarchy)
                            {
                                // If rebuilding throws, the empty catch leaves folderInfo_Write at
                                // the deepest folder reached so far, and this folder's items and
                                // children go there.
                                try
                                {
                                    folderInfo_Write = rootFolderInfo_Write;
                                    string mainTreePath = string.Empty;
                                    // Everything up to and including the 24-character "Top of
                                    // Personal Folders\" marker is dropped from the path used for
                                    // rebuilding. When the marker is absent, the whole path is used.
                                    int markerIndex = strCurrentFolder.LastIndexOf(@"Top of Personal Folders\");
                                    if (markerIndex != -1)
                                    {
                                        mainTreePath = strCurrentFolder.Substring(markerIndex + 24);
                                    }
                                    else
                                    {
                                        mainTreePath = strCurrentFolder;
                                    }
                                    // Each pass takes the text before the next backslash as one
                                    // folder name, finds or adds it under folderInfo_Write, moves
                                    // down into it, and then drops that segment with its
                                    // backslash. For example, Inbox\Work\Q1 walks Inbox, then
                                    // Work, and ends with Q1 as the last segment.
                                    string _split = mainTreePath;
                                    int _slash = 1;
                                    while (_slash != -1)
                                    {
                                        _slash = _split.IndexOf('\\');
                                        if (_slash != -1)
                                        {
                                            string newFolderName = _split.Substring(0, _slash);
                                            FolderInfo temp_Folder = folderInfo_Write.GetSubFolder(newFolderName);
                                            if (temp_Folder == null)
                                                folderInfo_Write = folderInfo_Write.AddSubFolder(newFolderName);
                                            else
                                                folderInfo_Write = temp_Folder;
                                            _split = _split.Remove(0, _slash + 1);
                                        }
                                        else
                                        {
                                            // The last segment is the folder itself and is the
                                            // only one created with a container class. A class
                                            // starting with IPF_CONTACT gives a contact folder, a
                                            // class exactly equal to IPF_APPOINTMENT gives a
                                            // calendar folder, and anything else gives a plain
                                            // folder. The parent segments made above are always
                                            // plain folders.
                                            FolderInfo temp_Folder = folderInfo_Write.GetSubFolder(_split);
                                            if (temp_Folder == null)
                                            {
                                                if (folderInfo.ContainerClass.IndexOf(IPF_CONTACT, 0) == 0)
                                                {
                                                    folderInfo_Write = folderInfo_Write.AddSubFolder(_split, IPF_CONTACT);
                                                }
                                                else if (folderInfo.ContainerClass == IPF_APPOINTMENT)
                                                {
                                                    folderInfo_Write = folderInfo_Write.AddSubFolder(_split, IPF_APPOINTMENT);
                                                }
                                                else
                                                {
                                                    folderInfo_Write = folderInfo_Write.AddSubFolder(_split);
                                                }
                                            }
                                            else
                                                folderInfo_Write = temp_Folder;
                                            break;
                                        }
                                    }
                                }
                                catch { }
                            }
                            else
                            {
                                // Without the hierarchy option, the new subfolder goes directly
                                // under the folderInfo_Write the caller passed in. AddSubFolder is
                                // called without first looking for an existing folder of that
                                // name.
                                string editFolderName = string.Empty;
                                if (checkbox_createFolderAsDisplayName.Checked)
                                {
                                    // When createFolderAsDisplayName is checked, ReplaceDateTime
                                    // may supply a new name; an empty result keeps str as it is.
                                    editFolderName = ReplaceDateTime(ref str);
                                }
                                if (editFolderName.Length > 0)
                                    str = editFolderName;
                                if (folderInfo.ContainerClass.IndexOf(IPF_CONTACT, 0) == 0)
                                {
                                    folderInfo_Write = folderInfo_Write.AddSubFolder(str, IPF_CONTACT);
                                }
                                else if (folderInfo.ContainerClass == IPF_APPOINTMENT)
                                {
                                    folderInfo_Write = folderInfo_Write.AddSubFolder(str, IPF_APPOINTMENT);
                                }
                                else
                                {
                                    folderInfo_Write = folderInfo_Write.AddSubFolder(str);
                                }
                            }
                        }
                    }
                    else if (iSavingType == 11 || iSavingType == 15 || iSavingType == 24)
                    {
                        // Modes 11, 15 and 24 create a matching folder in the mailbox reached
                        // through Client. The current path, folder and name are first copied into
                        // shared fields, which the SaveforcontentIcal calls in the error handlers
                        // receive along with other shared settings.
                        if (isSelected)
                        {
                            strIcalFolderPath = strCurrentFolder;
                            folderInfo_O = folderInfo;
                            strIcalFileName = str;
                            bool retry = true;
                            int k = 0;
                            // This is a retry loop. retry is cleared on each pass, set again
                            // only by a catch, and k limits the loop to two passes. A failed pass
                            // waits 5 seconds before the retry.
                            while (retry)
                            {
                                retry = false;
                                k++;
                                // k is checked after it is raised, so at most two passes run.
                                // After a second failure the method moves on with whatever
                                // fldInComm holds.
                                if (k > 2)
                                    break;
                                // A typed create that threw left the slash separator off.
                                Client.UseSlashAsFolderSeparator = true;
                                try
                                {
                                    string mainTreePath = string.Empty;
                                    int markerIndex = strCurrentFolder.LastIndexOf(@"Top of Personal Folders\");
                                    if (markerIndex != -1)
                                    {
                                        mainTreePath = strCurrentFolder.Substring(markerIndex + 24);
                                    }
                                    else
                                    {
                                        mainTreePath = strCurrentFolder;
                                    }
                                    // With removeTopFolder checked in mode 11 or 24, default
                                    // folders are mapped onto the mailbox's own well-known folders
                                    // instead of being created by name, and subfolders of a
                                    // default folder are created beneath that well-known folder.
                                    if (checkBox_removeTopFolder.Checked && (iSavingType == 11 || iSavingType == 24))
                                    {
                                        // The English lower-case names are the defaults. With
                                        // createFolderAsDisplayName checked,
                                        // GetLocalizedFolderNames can replace them through ref,
                                        // and the path tests below then also accept those values
                                        // as prefixes.
                                        string deletedItemsName = "deleted items";
                                        string inboxName = "inbox";
                                        string outboxName = "outbox";
                                        string draftsName = "drafts";
                                        string sentItemsName = "sent items";
                                        string calendarName = "calendar";
                                        string contactsName = "contacts";
                                        if (checkbox_createFolderAsDisplayName.Checked)
                                        {
                                            GetLocalizedFolderNames(ref deletedItemsName, ref inboxName, ref outboxName, ref draftsName, ref sentItemsName, ref calendarName, ref contactsName);
                                        }
                                        try
                                        {
                                            string editFolderName = string.Empty;
                                            if (checkbox_createFolderAsDisplayName.Checked)
                                            {
                                                editFolderName = ReplaceDateTime(ref str);
                                            }
                                            // tempstring keeps the name from before
                                            // ReplaceDateTime, so the well-known folder tests see
                                            // the source name, while str carries the edited name
                                            // that the root-level fallback create uses.
                                            string tempstring = str;
                                            if (editFolderName.Length > 0)
                                                str = editFolderName;
                                            string exchangeFolderPath = string.Empty;
                                            // The EndsWith tests on the folder's own name run
                                            // first. A folder whose name ends in one of these
                                            // defaults is mapped straight to the matching
                                            // well-known folder, and nothing is created. Shared
                                            // calendar and shared contacts are excluded so they
                                            // fall through to path-based creation. Because these
                                            // are suffix tests, a name such as Old Inbox also
                                            // matches.
                                            if (tempstring.ToLower().EndsWith("notes"))
                                                fldInComm = Client.GetFolderInfo(mailboxInfo.NotesUri);
                                            else if (tempstring.ToLower().EndsWith("tasks"))
                                                fldInComm = Client.GetFolderInfo(mailboxInfo.TasksUri);
                                            else if (tempstring.ToLower().EndsWith("inbox"))
                                                fldInComm = Client.GetFolderInfo(mailboxInfo.InboxUri);
                                            else if (tempstring.ToLower().EndsWith("deleted items"))
                                                fldInComm = Client.GetFolderInfo(mailboxInfo.DeletedItemsUri);
                                            else if (tempstring.ToLower().EndsWith("drafts"))
                                                fldInComm = Client.GetFolderInfo(mailboxInfo.DraftsUri);
                                            else if (tempstring.ToLower().EndsWith("sent items") || tempstring.ToLower().EndsWith("sent mail"))
                                                fldInComm = Client.GetFolderInfo(mailboxInfo.SentItemsUri);
                                            else if (tempstring.ToLower().EndsWith("outbox"))
                                                fldInComm = Client.GetFolderInfo(mailboxInfo.OutboxUri);
                                            else if (tempstring.ToLower().EndsWith("journal"))
                                                fldInComm = Client.GetFolderInfo(mailboxInfo.JournalUri);
                                            else if (tempstring.ToLower().EndsWith("calendar") && !tempstring.ToLower().EndsWith("shared calendar"))
                                                fldInComm = Client.GetFolderInfo(mailboxInfo.CalendarUri);
                                            else if (tempstring.ToLower().EndsWith("contacts") && !tempstring.ToLower().EndsWith("shared contacts"))
                                                fldInComm = Client.GetFolderInfo(mailboxInfo.ContactsUri);
                                            else if (mainTreePath.IndexOf(@"Notes\", StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                // For a folder inside Notes, the Notes\ prefix is
                                                // removed and the remaining backslashes become
                                                // slashes, so Notes\Ideas\Draft turns into
                                                // Ideas/Draft. That path is looked up under the
                                                // Notes well-known folder and created there if
                                                // missing. The test is a substring search, so it is
                                                // met wherever the text occurs in the path.
                                                mainTreePath = mainTreePath.Replace(@"Notes\", "");
                                                exchangeFolderPath = mainTreePath.Replace(@"\", "/");
                                                Client.FolderExists(mailboxInfo.NotesUri, exchangeFolderPath, out fldInComm);
                                                if (fldInComm == null)
                                                    fldInComm = Client.CreateFolder(mailboxInfo.NotesUri, exchangeFolderPath);
                                            }
                                            else if (mainTreePath.IndexOf(@"Tasks\", StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                // Folders under Tasks get the same prefix strip and
                                                // lookup, with the Tasks well-known folder as the
                                                // parent.
                                                mainTreePath = mainTreePath.Replace(@"Tasks\", "");
                                                exchangeFolderPath = mainTreePath.Replace(@"\", "/");
                                                Client.FolderExists(mailboxInfo.TasksUri, exchangeFolderPath, out fldInComm);
                                                if (fldInComm == null)
                                                    fldInComm = Client.CreateFolder(mailboxInfo.TasksUri, exchangeFolderPath);
                                            }
                                            else if (mainTreePath.IndexOf(@"Inbox\", StringComparison.OrdinalIgnoreCase) != -1 || mainTreePath.IndexOf(inboxName + @"\", StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                // For Inbox, the localized prefix is stripped first
                                                // when present and the English one after, so either
                                                // form leaves only the path below Inbox. For
                                                // example, Inbox\Clients\A becomes Clients/A under
                                                // the Inbox well-known folder.
                                                if (mainTreePath.IndexOf(inboxName + @"\", StringComparison.OrdinalIgnoreCase) != -1)
                                                    mainTreePath = mainTreePath.Replace(inboxName + @"\", "");
                                                mainTreePath = mainTreePath.Replace(@"Inbox\", "");
                                                exchangeFolderPath = mainTreePath.Replace(@"\", "/");
                                                Client.FolderExists(mailboxInfo.InboxUri, exchangeFolderPath, out fldInComm);
                                                if (fldInComm == null)
                                                    fldInComm = Client.CreateFolder(mailboxInfo.InboxUri, exchangeFolderPath);
                                            }
                                            else if (mainTreePath.IndexOf(@"Deleted Items\", StringComparison.OrdinalIgnoreCase) != -1 || mainTreePath.IndexOf(deletedItemsName + @"\", StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                // Deleted Items follows the Inbox pattern, checking
                                                // the localized name from GetLocalizedFolderNames
                                                // first.
                                                if (mainTreePath.IndexOf(deletedItemsName + @"\", StringComparison.OrdinalIgnoreCase) != -1)
                                                    mainTreePath = mainTreePath.Replace(deletedItemsName + @"\", "");
                                                mainTreePath = mainTreePath.Replace(@"Deleted Items\", "");
                                                exchangeFolderPath = mainTreePath.Replace(@"\", "/");
                                                Client.FolderExists(mailboxInfo.DeletedItemsUri, exchangeFolderPath, out fldInComm);
                                                if (fldInComm == null)
                                                    fldInComm = Client.CreateFolder(mailboxInfo.DeletedItemsUri, exchangeFolderPath);
                                            }
                                            else if (mainTreePath.IndexOf(@"Drafts\", StringComparison.OrdinalIgnoreCase) != -1 || mainTreePath.IndexOf(draftsName + @"\", StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                // Drafts follows the same pattern, using its
                                                // localized name and the Drafts well-known folder.
                                                if (mainTreePath.IndexOf(draftsName + @"\", StringComparison.OrdinalIgnoreCase) != -1)
                                                    mainTreePath = mainTreePath.Replace(draftsName + @"\", "");
                                                mainTreePath = mainTreePath.Replace(@"Drafts\", "");
                                                exchangeFolderPath = mainTreePath.Replace(@"\", "/");
                                                Client.FolderExists(mailboxInfo.DraftsUri, exchangeFolderPath, out fldInComm);
                                                if (fldInComm == null)
                                                    fldInComm = Client.CreateFolder(mailboxInfo.DraftsUri, exchangeFolderPath);
                                            }
                                            else if (mainTreePath.IndexOf(@"Sent Items\", StringComparison.OrdinalIgnoreCase) != -1 || mainTreePath.IndexOf(@"Sent\", StringComparison.OrdinalIgnoreCase) != -1 || mainTreePath.IndexOf(sentItemsName + @"\", StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                // This branch is entered for Sent Items, Sent or the
                                                // localized name. The localized and Sent Items
                                                // prefixes are stripped before the lookup under the
                                                // Sent Items well-known folder.
                                                if (mainTreePath.IndexOf(sentItemsName + @"\", StringComparison.OrdinalIgnoreCase) != -1)
                                                    mainTreePath = mainTreePath.Replace(sentItemsName + @"\", "");
                                                mainTreePath = mainTreePath.Replace(@"Sent Items\", "");
                                                exchangeFolderPath = mainTreePath.Replace(@"\", "/");
                                                Client.FolderExists(mailboxInfo.SentItemsUri, exchangeFolderPath, out fldInComm);
                                                if (fldInComm == null)
                                                    fldInComm = Client.CreateFolder(mailboxInfo.SentItemsUri, exchangeFolderPath);
                                            }
                                            else if (mainTreePath.IndexOf(@"Outbox\", StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                // Outbox has no localized variant here; only the
                                                // English prefix is stripped.
                                                mainTreePath = mainTreePath.Replace(@"Outbox\", "");
                                                exchangeFolderPath = mainTreePath.Replace(@"\", "/");
                                                Client.FolderExists(mailboxInfo.OutboxUri, exchangeFolderPath, out fldInComm);
                                                if (fldInComm == null)
                                                    fldInComm = Client.CreateFolder(mailboxInfo.OutboxUri, exchangeFolderPath);
                                            }
                                            else if (mainTreePath.IndexOf(@"Journal\", StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                // Journal is handled like Outbox, with the Journal
                                                // well-known folder as the parent.
                                                mainTreePath = mainTreePath.Replace(@"Journal\", "");
                                                exchangeFolderPath = mainTreePath.Replace(@"\", "/");
                                                Client.FolderExists(mailboxInfo.JournalUri, exchangeFolderPath, out fldInComm);
                                                if (fldInComm == null)
                                                    fldInComm = Client.CreateFolder(mailboxInfo.JournalUri, exchangeFolderPath);
                                            }
                                            else if (mainTreePath.IndexOf(@"Calendar\", StringComparison.OrdinalIgnoreCase) != -1 || mainTreePath.IndexOf(calendarName + @"\", StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                // Here the prefixes are removed by position rather
                                                // than by Replace: first the localized name with its
                                                // backslash, then the first Calendar\ found in any
                                                // case, 9 being the length of Calendar\. The Replace
                                                // that follows clears any remaining Calendar\ in
                                                // exact case. For example, calendar\Team becomes
                                                // Team.
                                                int pos = mainTreePath.IndexOf(calendarName + @"\", StringComparison.OrdinalIgnoreCase);
                                                if (pos != -1)
                                                    mainTreePath = mainTreePath.Remove(pos, calendarName.Length + 1);
                                                pos = mainTreePath.IndexOf(@"Calendar\", StringComparison.OrdinalIgnoreCase);
                                                if (pos != -1)
                                                    mainTreePath = mainTreePath.Remove(pos, 9);
                                                mainTreePath = mainTreePath.Replace(@"Calendar\", "");
                                                exchangeFolderPath = mainTreePath.Replace(@"\", "/");
                                                Client.FolderExists(mailboxInfo.CalendarUri, exchangeFolderPath, out fldInComm);
                                                if (fldInComm == null)
                                                {
                                                    // Only the typed creates run with the slash
                                                    // separator off; the FolderExists call just above
                                                    // ran with it on.
                                                    Client.UseSlashAsFolderSeparator = false;
                                                    fldInComm = Client.CreateFolder(mailboxInfo.CalendarUri, exchangeFolderPath, ExchangeFolderType.Appointment);
                                                    Client.UseSlashAsFolderSeparator = true;
                                                }
                                            }
                                            else if (mainTreePath.IndexOf(@"Contacts\", StringComparison.OrdinalIgnoreCase) != -1 || mainTreePath.IndexOf(contactsName + @"\", StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                // Contacts mirrors the Calendar branch. It again
                                                // removes 9 characters for Contacts\ and creates a
                                                // typed Contact folder when the path is missing.
                                                int pos = mainTreePath.IndexOf(contactsName + @"\", StringComparison.OrdinalIgnoreCase);
                                                if (pos != -1)
                                                    mainTreePath = mainTreePath.Remove(pos, contactsName.Length + 1);
                                                pos = mainTreePath.IndexOf(@"Contacts\", StringComparison.OrdinalIgnoreCase);
                                                if (pos != -1)
                                                    mainTreePath = mainTreePath.Remove(pos, 9);
                                                mainTreePath = mainTreePath.Replace(@"Contacts\", "");
                                                exchangeFolderPath = mainTreePath.Replace(@"\", "/");
                                                Client.FolderExists(mailboxInfo.ContactsUri, exchangeFolderPath, out fldInComm);
                                                if (fldInComm == null)
                                                {
                                                    Client.UseSlashAsFolderSeparator = false;
                                                    fldInComm = Client.CreateFolder(mailboxInfo.ContactsUri, exchangeFolderPath, ExchangeFolderType.Contact);
                                                    Client.UseSlashAsFolderSeparator = true;
                                                }
                                            }
                                            else if (folderInfo.ContainerClass.IndexOf(IPF_CONTACT, 0) == 0)
                                            {
                                                // A contact folder outside the default folders is
                                                // created at the mailbox root under its whole
                                                // remaining path, typed as Contact.
                                                try
                                                {
                                                    exchangeFolderPath = mainTreePath.Replace(@"\", "/");
                                                    Client.FolderExists(mailboxInfo.RootUri, exchangeFolderPath, out fldInComm);
                                                    if (fldInComm == null)
                                                    {
                                                        Client.UseSlashAsFolderSeparator = false;
                                                        fldInComm = Client.CreateFolder(mailboxInfo.RootUri, exchangeFolderPath, ExchangeFolderType.Contact);
                                                        Client.UseSlashAsFolderSeparator = true;
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    // && binds tighter than ||, so this condition means
                                                    // Unsupported PST format, or else Not a supported
                                                    // PST/OST file together with selectedSavingType 32.
                                                    // In that case SaveforcontentIcal is called with
                                                    // fldInComm by ref; otherwise the pass waits 5
                                                    // seconds. Either way retry is set, so a second pass
                                                    // runs if k allows it.
                                                    if (ex.Message.IndexOf("Unsupported PST format", 0) != -1 || ex.Message.IndexOf("Not a supported PST/OST file", 0) != -1 && selectedSavingType == 32)
                                                    {
                                                        retry = true;
                                                        SaveforcontentIcal(iSavingType, objFileStream, ref fldInComm, strIcalFolderPath, folderInfo_O, strIcalFileName, strDestinationFolder, customizeOPTION, specifyDate, fromDateTmp, toDateTmp, setSizeLimit);
                                                    }
                                                    else
                                                    {
                                                        retry = true;
                                                        Thread.Sleep(5000);
                                                    }
                                                }
                                            }
                                            else if (folderInfo.ContainerClass == IPF_APPOINTMENT)
                                            {
                                                // Calendar folders outside the default folders are
                                                // created at the root under their whole remaining
                                                // path, typed as Appointment.
                                                try
                                                {
                                                    exchangeFolderPath = mainTreePath.Replace(@"\", "/");
                                                    Client.FolderExists(mailboxInfo.RootUri, exchangeFolderPath, out fldInComm);
                                                    if (fldInComm == null)
                                                    {
                                                        Client.UseSlashAsFolderSeparator = false;
                                                        fldInComm = Client.CreateFolder(mailboxInfo.RootUri, exchangeFolderPath, ExchangeFolderType.Appointment);
                                                        Client.UseSlashAsFolderSeparator = true;
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    // This handler has the same error rule as the
                                                    // contact branch above.
                                                    if (ex.Message.IndexOf("Unsupported PST format", 0) != -1 || ex.Message.IndexOf("Not a supported PST/OST file", 0) != -1 && selectedSavingType == 32)
                                                    {
                                                        retry = true;
                                                        SaveforcontentIcal(iSavingType, objFileStream, ref fldInComm, strIcalFolderPath, folderInfo_O, strIcalFileName, strDestinationFolder, customizeOPTION, specifyDate, fromDateTmp, toDateTmp, setSizeLimit);
                                                    }
                                                    else
                                                    {
                                                        retry = true;
                                                        Thread.Sleep(5000);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Any other folder is created at the root under its
                                                // full slash path. If that throws, a second attempt
                                                // uses only the folder's own name at the root, so
                                                // Projects/Alpha falls back to a root folder named
                                                // Alpha.
                                                exchangeFolderPath = mainTreePath.Replace(@"\", "/");
                                                try
                                                {
                                                    Client.FolderExists(mailboxInfo.RootUri, exchangeFolderPath, out fldInComm);
                                                    if (fldInComm == null)
                                                        fldInComm = Client.CreateFolder(mailboxInfo.RootUri, exchangeFolderPath);
                                                }
                                                catch
                                                {
                                                    try
                                                    {
                                                        Client.FolderExists(mailboxInfo.RootUri, str, out fldInComm);
                                                        if (fldInComm == null)
                                                            fldInComm = Client.CreateFolder(mailboxInfo.RootUri, str);
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        // Only when this name-only fallback also throws does
                                                        // the usual error rule apply.
                                                        if (ex.Message.IndexOf("Unsupported PST format", 0) != -1 || ex.Message.IndexOf("Not a supported PST/OST file", 0) != -1 && selectedSavingType == 32)
                                                        {
                                                            retry = true;
                                                            SaveforcontentIcal(iSavingType, objFileStream, ref fldInComm, strIcalFolderPath, folderInfo_O, strIcalFileName, strDestinationFolder, customizeOPTION, specifyDate, fromDateTmp, toDateTmp, setSizeLimit);
                                                        }
                                                        else
                                                        {
                                                            retry = true;
                                                            Thread.Sleep(5000);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // Errors from the EndsWith lookups and the other steps
                                            // in this try land here and get the same treatment as
                                            // the inner handlers.
                                            if (ex.Message.IndexOf("Unsupported PST format", 0) != -1 || ex.Message.IndexOf("Not a supported PST/OST file", 0) != -1 && selectedSavingType == 32)
                                            {
                                                retry = true;
                                                SaveforcontentIcal(iSavingType, objFileStream, ref fldInComm, strIcalFolderPath, folderInfo_O, strIcalFileName, strDestinationFolder, customizeOPTION, specifyDate, fromDateTmp, toDateTmp, setSizeLimit);
                                            }
                                            else
                                            {
                                                retry = true;
                                                Thread.Sleep(5000);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without the top-folder mapping, each path segment is
                                        // cleaned and the result is created below
                                        // strRootFolderName. This branch covers mode 15, and also
                                        // modes 11 and 24 when removeTopFolder is unchecked.
                                        if (checkbox_createFolderAsDisplayName.Checked)
                                        {
                                            // Each segment before a backslash loses _copy when it
                                            // is longer than five characters and ends in _copy, so
                                            // Work_copy becomes Work, and ReplaceDateTime may
                                            // rename it. The last segment, after the final
                                            // backslash, only goes through the ReplaceDateTime
                                            // step.
                                            int _slash = 0;
                                            int segmentIndex = 0;
                                            string _split = mainTreePath;
                                            string newTreePath = string.Empty;
                                            while (_slash != -1)
                                            {
                                                _slash = _split.IndexOf('\\');
                                                if (_slash != -1)
                                                {
                                                    string newFolderName = _split.Substring(0, _slash);
                                                    if (newFolderName.Length > 5)
                                                    {
                                                        string suffix = newFolderName.Substring(newFolderName.Length - 5, 5);
                                                        if (suffix == "_copy")
                                                            newFolderName = newFolderName.Replace("_copy", "");
                                                    }
                                                    string editFolderName = string.Empty;
                                                    if (checkbox_createFolderAsDisplayName.Checked)
                                                    {
                                                        editFolderName = ReplaceDateTime(ref newFolderName);
                                                    }
                                                    if (editFolderName.Length > 0)
                                                        newFolderName = editFolderName;
                                                    // The first segment is blanked only when
                                                    // removeTopFolder is checked, which in this branch
                                                    // can only be mode 15. Because newTreePath is still
                                                    // empty afterwards, the next segment is added
                                                    // without a leading backslash, so PST\Inbox\A
                                                    // becomes Inbox\A.
                                                    if (segmentIndex == 0 && checkBox_removeTopFolder.Checked)
                                                    {
                                                        newFolderName = string.Empty;
                                                    }
                                                    if (newTreePath.Length == 0)
                                                        newTreePath += newFolderName;
                                                    else
                                                        newTreePath = newTreePath + '\\' + newFolderName;
                                                    _split = _split.Remove(0, _slash + 1);
                                                }
                                                else
                                                {
                                                    string editFolderName = string.Empty;
                                                    if (checkbox_createFolderAsDisplayName.Checked)
                                                    {
                                                        editFolderName = ReplaceDateTime(ref _split);
                                                    }
                                                    if (editFolderName.Length > 0)
                                                        _split = editFolderName;
                                                    if (newTreePath.Length == 0)
                                                        newTreePath += _split;
                                                    else
                                                        newTreePath = newTreePath + '\\' + _split;
                                                    break;
                                                }
                                                segmentIndex++;
                                            }
                                            mainTreePath = newTreePath;
                                        }
                                        if (folderInfo.ContainerClass.IndexOf(IPF_CONTACT, 0) == 0)
                                        {
                                            string exchangeFolderPath = mainTreePath.Replace(@"\", "/");
                                            // Contact folders go under the Contacts well-known
                                            // folder as strRootFolderName/path. For example, root
                                            // Import and path People/Team give Import/People/Team.
                                            string fullFolderPath = strRootFolderName + "/" + exchangeFolderPath;
                                            Client.FolderExists(mailboxInfo.ContactsUri, fullFolderPath, out fldInComm);
                                            if (fldInComm == null)
                                            {
                                                Client.UseSlashAsFolderSeparator = false;
                                                fldInComm = Client.CreateFolder(mailboxInfo.ContactsUri, fullFolderPath, ExchangeFolderType.Contact);
                                                Client.UseSlashAsFolderSeparator = true;
                                            }
                                        }
                                        else if (folderInfo.ContainerClass == IPF_APPOINTMENT)
                                        {
                                            string exchangeFolderPath = mainTreePath.Replace(@"\", "/");
                                            string fullFolderPath = strRootFolderName + "/" + exchangeFolderPath;
                                            // Appointment folders are placed the same way, under
                                            // the Calendar well-known folder, and are created
                                            // typed as Appointment.
                                            Client.FolderExists(mailboxInfo.CalendarUri, fullFolderPath, out fldInComm);
                                            if (fldInComm == null)
                                            {
                                                Client.UseSlashAsFolderSeparator = false;
                                                fldInComm = Client.CreateFolder(mailboxInfo.CalendarUri, fullFolderPath, ExchangeFolderType.Appointment);
                                                Client.UseSlashAsFolderSeparator = true;
                                            }
                                        }
                                        else
                                        {
                                            string exchangeFolderPath = mainTreePath.Replace(@"\", "/");
                                            string fullFolderPath = strRootFolderName + "/" + exchangeFolderPath;
                                            string parentUri = string.Empty;
                                            // Other folders go under RootUri when saveInRoot is
                                            // checked or selectedSavingType is 30; otherwise the
                                            // string msgfolderroot is passed as the parent.
                                            if (checkBox_saveInRoot.Checked || selectedSavingType == 30)
                                            {
                                                parentUri = mailboxInfo.RootUri;
                                            }
                                            else
                                            {
                                                parentUri = "msgfolderroot";
                                            }
                                            Client.FolderExists(parentUri, fullFolderPath, out fldInComm);
                                            if (fldInComm == null)
                                            {
                                                fldInComm = Client.CreateFolder(parentUri, fullFolderPath);
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // This outer handler covers the whole pass with the same rule
                                    // as the inner ones, so a failure anywhere in the pass,
                                    // including in FolderExists, can lead to the second pass.
                                    if (ex.Message.IndexOf("Unsupported PST format", 0) != -1 || ex.Message.IndexOf("Not a supported PST/OST file", 0) != -1 && selectedSavingType == 32)
                                    {
                                        retry = true;
                                        SaveforcontentIcal(iSavingType, objFileStream, ref fldInComm, strIcalFolderPath, folderInfo_O, strIcalFileName, strDestinationFolder, customizeOPTION, specifyDate, fromDateTmp, toDateTmp, setSizeLimit);
                                    }
                                    else
                                    {
                                        retry = true;
                                        Thread.Sleep(5000);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // The other modes build local output: folderPath gains this folder's
                        // sanitized name, and directories or files are made from it.
                        if (isSelected)
                        {
                            if (!checkBox_keepDefaultFolders.Checked)
                            {
                                // The name is made fit for a directory by turning the characters
                                // Windows rejects, plus tab and newline, into underscores, so A/B:
                                // C becomes A_B_ C.
                                string sharedMailboxName = str;
                                try
                                {
                                    if (sharedMailboxName.Length > 0)
                                    {
                                        sharedMailboxName = sharedMailboxName.Replace(':', '_');
                                        sharedMailboxName = sharedMailboxName.Replace('*', '_');
                                        sharedMailboxName = sharedMailboxName.Replace('?', '_');
                                        sharedMailboxName = sharedMailboxName.Replace('>', '_');
                                        sharedMailboxName = sharedMailboxName.Replace('<', '_');
                                        sharedMailboxName = sharedMailboxName.Replace('|', '_');
                                        sharedMailboxName = sharedMailboxName.Replace('"', '_');
                                        sharedMailboxName = sharedMailboxName.Replace('\\', '_');
                                        sharedMailboxName = sharedMailboxName.Replace('/', '_');
                                        sharedMailboxName = sharedMailboxName.Replace('\t', '_');
                                        sharedMailboxName = sharedMailboxName.Replace('\n', '_');
                                    }
                                }
                                catch { }
                                // folderPath is a parameter, so the longer path reaches this
                                // call's later steps and its children, but not the caller's other
                                // subfolders.
                                folderPath = folderPath + @"\" + sharedMailboxName;
                            }
                            else
                            {
                                bool isInboxSentOrDeleted = false;
                                if (str.ToLower() == "inbox" || str.ToLower() == "sent items" || str.ToLower() == "deleted items")
                                {
                                    isInboxSentOrDeleted = true;
                                }
                                if (!isInboxSentOrDeleted)
                                {
                                    string sharedMailboxName = str;
                                    try
                                    {
                                        if (sharedMailboxName.Length > 0)
                                        {
                                            sharedMailboxName = sharedMailboxName.Replace(':', '_');
                                            sharedMailboxName = sharedMailboxName.Replace('*', '_');
                                            sharedMailboxName = sharedMailboxName.Replace('?', '_');
                                            sharedMailboxName = sharedMailboxName.Replace('>', '_');
                                            sharedMailboxName = sharedMailboxName.Replace('<', '_');
                                            sharedMailboxName = sharedMailboxName.Replace('|', '_');
                                            sharedMailboxName = sharedMailboxName.Replace('"', '_');
                                            sharedMailboxName = sharedMailboxName.Replace('\\', '_');
                                            sharedMailboxName = sharedMailboxName.Replace('/', '_');
                                            sharedMailboxName = sharedMailboxName.Replace('\t', '_');
                                            sharedMailboxName = sharedMailboxName.Replace('\n', '_');
                                        }
                                    }
                                    catch { }
                                    folderPath = folderPath + @"\" + sharedMailboxName;
                                }
                            }
                            if (isSelected)
                            {
                                // Any error here is ignored, which can leave
                                // isSeparateCalendarFolder set without a directory having been
                                // made.
                                try
                                {
                                    // Appointment folders in modes 9 and 23 get a separate output
                                    // directory instead of the usual one. Mode 23 uses one shared
                                    // directory named after the destination with _Calendar
                                    // appended, so Out becomes Out_Calendar.
                                    if ((iSavingType == 23 || iSavingType == 9) && folderInfo.ContainerClass == IPF_APPOINTMENT)
                                    {
                                        isSeparateCalendarFolder = true;
                                        if (iSavingType == 23)
                                        {
                                            destinationFolderPath = textBox_destination.Text + '_' + "Calendar";
                                            if (!Directory.Exists(destinationFolderPath))
                                            {
                                                Directory.CreateDirectory(destinationFolderPath);
                                            }
                                        }
                                        else
                                        {
                                            // Mode 9 removes strCurrentFolder from folderPath,
                                            // drops the last character and appends _Contact. For
                                            // example, Out\PST\Calendar with strCurrentFolder
                                            // PST\Calendar gives Out\, then Out, then Out_Contact.
                                            // If that name exists, a number from 1 to 199 is
                                            // appended, as in Out_Contact1, and the first free
                                            // name is used.
                                            destinationFolderPath = folderPath;
                                            destinationFolderPath = destinationFolderPath.Replace(strCurrentFolder, "");
                                            destinationFolderPath = destinationFolderPath.Remove(destinationFolderPath.Length - 1, 1);
                                            destinationFolderPath += "_Contact";
                                            if (Directory.Exists(destinationFolderPath))
                                            {
                                                string baseFolderPath = destinationFolderPath;
                                                for (int k = 1; k < 200; k++)
                                                {
                                                    destinationFolderPath = baseFolderPath + k.ToString();
                                                    if (Directory.Exists(destinationFolderPath))
                                                    {
                                                        continue;
                                                    }
                                                    else
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                            if (!Directory.Exists(destinationFolderPath))
                                                Directory.CreateDirectory(destinationFolderPath);
                                        }
                                    }
                                }
                                catch { }

                                // Modes 10 and 12 skip the plain directory creation. Modes 22 and
                                // 23 create the directory only for folders whose class is not
                                // exactly IPF_CONTACT, and every other mode creates it when it is
                                // missing.
                                if (!isSeparateCalendarFolder)
                                {
                                    if (iSavingType != 10 && iSavingType != 12)
                                    {
                                        if (iSavingType == 22)
                                        {
                                            if (folderInfo.ContainerClass != IPF_CONTACT)
                                            {
                                                if (!Directory.Exists(folderPath))
                                                {
                                                    Directory.CreateDirectory(folderPath);
                                                    // Mode 22 records each new directory through
                                                    // OPIMWriter.WriteOPIM, but only for folders that are not
                                                    // contacts.
                                                    OPIMWriter.WriteOPIM(folderPath, OPIMType.Directory);
                                                }
                                            }
                                        }
                                        else if (iSavingType == 23)
                                        {
                                            if (folderInfo.ContainerClass != IPF_CONTACT)
                                            {
                                                if (!Directory.Exists(folderPath))
                                                {
                                                    Directory.CreateDirectory(folderPath);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (!Directory.Exists(folderPath))
                                            {
                                                Directory.CreateDirectory(folderPath);
                                            }
                                        }
                                    }
                                    else if (iSavingType == 12)
                                    {
                                        // Mode 12 first releases any stream and writer still open
                                        // in this call. It then turns folderPath into a .csv
                                        // directory and opens a file named by the path before that
                                        // suffix.
                                        try
                                        {
                                            if (FStr != null)
                                            {
                                                FStr.Close();
                                                FStr = null;
                                            }
                                            if (writer != null)
                                            {
                                                writer.Dispose();
                                                writer = null;
                                            }
                                        }
                                        catch { }

                                        // The path is split at its last backslash and joined
                                        // again, so destinationFolderPathName equals folderPath as
                                        // it was before .csv was added. For example, Out\Inbox
                                        // yields the directory Out\Inbox.csv and the file
                                        // Out\Inbox. With no backslash, both halves stay empty and
                                        // the name is a lone backslash.
                                        int idx_CSV = folderPath.LastIndexOf(@"\");
                                        string prvPath_CSV = string.Empty;
                                        string lstPath_CSV = string.Empty;
                                        if (idx_CSV != -1)
                                        {
                                            lstPath_CSV = folderPath.Substring(idx_CSV + 1);
                                            prvPath_CSV = folderPath.Substring(0, idx_CSV);
                                        }
                                        string fileAndFolderPath = prvPath_CSV + '\\' + lstPath_CSV;
                                        // folderPath keeps the .csv suffix from here on, so
                                        // children build their paths inside the .csv directory.
                                        folderPath = folderPath + @".csv";
                                        destinationFolderPathName = fileAndFolderPath;
                                        if (!Directory.Exists(folderPath))
                                        {
                                            Directory.CreateDirectory(folderPath);
                                        }
                                        // A missing file is created, and an existing one is opened
                                        // for append, so visiting the same folder again adds to
                                        // its output instead of replacing it.
                                        if (!File.Exists(destinationFolderPathName))
                                        {
                                            FStr = new System.IO.FileStream(destinationFolderPathName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                                            writer = new MboxrdStorageWriter(FStr, false);
                                        }
                                        else
                                        {
                                            FStr = new System.IO.FileStream(destinationFolderPathName, System.IO.FileMode.Append, System.IO.FileAccess.Write);
                                            writer = new MboxrdStorageWriter(FStr, false);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                #region Creating tree structure
                // Mode 11 never passes through the local-path branch above, so its folderPath is
                // extended here for each included folder, selected or not. It uses the same
                // sanitizing and the same Inbox, Sent Items and Deleted Items rule, and children
                // then build on the result.
                if (iSavingType == 11 && isFolderIncluded)
                {
                    if (!checkBox_keepDefaultFolders.Checked)
                    {
                        string sharedMailboxName = str;
                        try
                        {
                            if (sharedMailboxName.Length > 0)
                            {
                                sharedMailboxName = sharedMailboxName.Replace(':', '_');
                                sharedMailboxName = sharedMailboxName.Replace('*', '_');
                                sharedMailboxName = sharedMailboxName.Replace('?', '_');
                                sharedMailboxName = sharedMailboxName.Replace('>', '_');
                                sharedMailboxName = sharedMailboxName.Replace('<', '_');
                                sharedMailboxName = sharedMailboxName.Replace('|', '_');
                                sharedMailboxName = sharedMailboxName.Replace('"', '_');
                                sharedMailboxName = sharedMailboxName.Replace('\\', '_');
                                sharedMailboxName = sharedMailboxName.Replace('/', '_');
                                sharedMailboxName = sharedMailboxName.Replace('\t', '_');
                                sharedMailboxName = sharedMailboxName.Replace('\n', '_');
                            }
                        }
                        catch { }
                        folderPath = folderPath + @"\" + sharedMailboxName;
                    }
                    else
                    {
                        bool isInboxSentOrDeleted = false;
                        if (str.ToLower() == "inbox" || str.ToLower() == "sent items" || str.ToLower() == "deleted items")
                        {
                            isInboxSentOrDeleted = true;
                        }
                        if (!isInboxSentOrDeleted)
                        {
                            string sharedMailboxName = str;
                            try
                            {
                                if (sharedMailboxName.Length > 0)
                                {
                                    sharedMailboxName = sharedMailboxName.Replace(':', '_');
                                    sharedMailboxName = sharedMailboxName.Replace('*', '_');
                                    sharedMailboxName = sharedMailboxName.Replace('?', '_');
                                    sharedMailboxName = sharedMailboxName.Replace('>', '_');
                                    sharedMailboxName = sharedMailboxName.Replace('<', '_');
                                    sharedMailboxName = sharedMailboxName.Replace('|', '_');
                                    sharedMailboxName = sharedMailboxName.Replace('"', '_');
                                    sharedMailboxName = sharedMailboxName.Replace('\\', '_');
                                    sharedMailboxName = sharedMailboxName.Replace('/', '_');
                                    sharedMailboxName = sharedMailboxName.Replace('\t', '_');
                                    sharedMailboxName = sharedMailboxName.Replace('\n', '_');
                                }
                            }
                            catch { }
                            folderPath = folderPath + @"\" + sharedMailboxName;
                        }
                    }
                }
                #endregion
                // isItemPathInSelected is a stricter test than isSelected. Items are exported only
                // when strTreePath equals a selected path exactly, ignoring case, so selecting a
                // child does not pull in its parents' items.
                bool isItemPathInSelected = false;


                for (int j = 0; j < ListSelectedPath.Count; j++)
                {
                    if (ListSelectedPath[j].ToLower() == strTreePath.ToLower())
                    {

                        // A folder whose display name contains drafts, in any case, is never
                        // exported item by item, even when selected; My Drafts is skipped too.
                        if (!folderInfo.DisplayName.ToLower().Contains("drafts"))
                            isItemPathInSelected = true;
                        break;
                    }
                }
                // Mode 17 keeps only folders whose class is exactly IPF_APPOINTMENT, and mode 18
                // keeps only those whose class is exactly IPF_CONTACT.
                if (iSavingType == 17 && folderInfo.ContainerClass != IPF_APPOINTMENT)
                {
                    isItemPathInSelected = false;
                }
                else if (iSavingType == 18 && folderInfo.ContainerClass != IPF_CONTACT)
                {
                    isItemPathInSelected = false;
                }
                if (isItemPathInSelected && checkBox_applyFilters.Checked && folderInfo.ContentCount == 0)
                {
                    isItemPathInSelected = false;
                }
                // Items are read only from a selected, included folder with at least one item, so
                // a folder excluded as a default never exports its own items here.
                if (isItemPathInSelected && folderInfo.ContentCount > 0 && isFolderIncluded)
                {
                    try
                    {
                        // The progress line shows folderpathstring followed by this folder's path;
                        // a display failure does not stop the export.
                        DisplayValuesProgressBar(folderpathstring + strCurrentFolder);
                    }
                    catch { }
                    // Mode 22 records an mbox entry through OPIMWriter for non-contact folders,
                    // and mode 4 opens an MboxrdStorageWriter. Both name the file after the last
                    // segment of folderPath and place it inside folderPath, so Out\Inbox gives
                    // Out\Inbox\Inbox.mbox.
                    if (iSavingType == 22 || (iSavingType == 4 && folderInfo.ContentCount > 0))
                    {
                        string tempString = string.Empty;
                        int index = folderPath.LastIndexOf('\\');
                        if (index != -1)
                        {
                            tempString = folderPath.Substring(index + 1);
                        }
                        if (iSavingType == 22)
                        {
                            if (folderInfo.ContainerClass != IPF_CONTACT)
                            {
                                OPIMWriter.WriteOPIM(folderPath + @"\" + tempString + ".mbox", OPIMType.MBox);
                            }
                        }
                        else
                        {
                            string filename = folderPath + @"\" + tempString + @".mbox";
                            writer = new MboxrdStorageWriter(filename, false);
                        }
                    }

                    // When filters are on, at least one of the mail, contact and calendar kind
                    // boxes is checked, and this folder's kind is not among the checked ones, the
                    // method closes any writer and stream and returns at once. That return also
                    // skips the subfolder walk, so the folder's children are not visited.
                    if (checkBox_applyFilters.Checked)
                    {
                        try
                        {
                            if (checkdefault_mail.Checked || checkdefault_contact.Checked || checkdefault_cal.Checked)
                            {
                                bool isKindEnabled = false;
                                bool isCalendarFolder = false;
                                bool isContactFolder = false;
                                if (folderInfo.ContainerClass.IndexOf(IPF_CONTACT, 0) == 0)
                                    isContactFolder = true;
                                if (folderInfo.ContainerClass == IPF_APPOINTMENT)
                                    isCalendarFolder = true;
                                if (checkdefault_mail.Checked)
                                {
                                    if (!(isCalendarFolder || isContactFolder))
                                        isKindEnabled = true;
                                }
                                if (checkdefault_contact.Checked)
                                {
                                    if (isContactFolder)
                                        isKindEnabled = true;
                                }
                                if (checkdefault_cal.Checked)
                                {
                                    if (isCalendarFolder)
                                        isKindEnabled = true;
                                }

                                if (!isKindEnabled)
                                {
                                    if (writer != null)
                                        writer.Dispose();
                                    if (FStr != null)
                                        FStr.Close();
                                    return;
                                }
                            }
                        }

                        catch (Exception) { }
                    }
                    // listStr is a shared list cleared for each folder; mode 26 reports its count
                    // when the folder is done.
                    listStr.Clear();
                    List<string> _excelFileNameWithItemCount = new List<string>();
                    int itemAddedCount = 0;
                    int itemCount = folderInfo.ContentCount;
                    int rowCount = 0;
                    // Without filters, the folder is read in pages of 100 starting at i, and i
                    // grows by 100 after each page. For example, 250 items are read as pages at 0,
                    // 100 and 200, then i reaches 300 and the loop ends. With filters, the whole
                    // folder is read by GetContents(true) and i grows by one per item instead.
                    for (int i = 0; ; )
                    {
                        // bStop is a shared flag checked before each page and before each item, so
                        // a stop request takes effect within one item.
                        if (bStop)
                            break;
                        if (i >= itemCount)
                        {
                            break;
                        }
                        // In demo mode, export stops after 25 items per folder, because rowCount
                        // starts at zero in each call.
                        if (isDemoVersion && rowCount >= 25)
                            break;
                        if (checkBox_splitBySize.Checked)
                        {
                            // With splitBySize checked, CheckPstSize runs before every page.
                            // folderInfo_Write is passed by ref, so the call can change the
                            // destination folder partway through a folder.
                            CheckPstSize(ref folderInfo_Write, strTreePath, strCurrentFolder, folderInfo);
                        }
                        MessageInfoCollection coll = null;
                        try
                        {
                            if (isFilterApplied || checkBox_FilterSubstringTextbox.Checked)
                            {
                                // When a filter is active, CollectionListCount(0) and
                                // FilterCollecion run before each full read.
                                CollectionListCount(0);
                                FilterCollecion(folderInfo.DisplayName);
                                coll = folderInfo.GetContents(true);
                            }
                            else
                                coll = folderInfo.GetContents(i, 100);
                            foreach (MessageInfo item in coll)
                            {
                                try
                                {
                                    bool isFoundCorruptedEmail = false;
                                    string temp_MsgPath = string.Empty;
                                    string strSubject = string.Empty;
                                    bool _readStatus = true;
                                    if (bStop)
                                        break;
                                    if (isDemoVersion && rowCount >= 25)
                                        break;
                                    rowCount++;
                                    CollectionListCount(rowCount);
                                    MapiMessage mapiMsg = null;
                                    MailMessage Msg = null;
                                    // Each item is extracted from the source pst as a MapiMessage.
                                    // The read flag comes from its MSGFLAG_READ bit, and a failure
                                    // there counts as unread.
                                    mapiMsg = pst.ExtractMessage(item);
                                    //For MSG file Read status detection
                                    try
                                    {
                                        _readStatus = ((mapiMsg.Flags & MapiMessageFlags.MSGFLAG_READ) == MapiMessageFlags.MSGFLAG_READ);
                                    }
                                    catch
                                    {
                                        _readStatus = false;
                                    }
                                    try
                                    {
                                        MailConversionOptions convertOption = new MailConversionOptions();
                                        convertOption.ConvertAsTnef = false;
                                        // The MAPI message is converted to a MailMessage without
                                        // TNEF, which the sender and date steps below read. If
                                        // conversion throws, the message is saved to FNameMsg as
                                        // corruptemail_<row>.msg in Unicode MSG form and loaded
                                        // back with UTF-8 as the preferred text encoding, so the
                                        // seventh item becomes corruptemail_7.msg.
                                        Msg = mapiMsg.ToMailMessage(convertOption);
                                    }
                                    catch (Exception)
                                    {
                                        isFoundCorruptedEmail = true;
                                        temp_MsgPath = FNameMsg;
                                        temp_MsgPath = temp_MsgPath + @"\" + "corruptemail" + "_" + rowCount + ".msg";
                                        mapiMsg.Save(temp_MsgPath, SaveOptions.DefaultMsgUnicode);
                                        MsgLoadOptions lo = new MsgLoadOptions();
                                        lo.PrefferedTextEncoding = Encoding.UTF8;
                                        lo.PreserveTnefAttachments = false;
                                        Msg = MailMessage.Load(temp_MsgPath, lo);
                                    }
                                    try
                                    {
                                        // A log subject is built only when both applyFilters and
                                        // logFilePath are checked, and it is shown only when
                                        // adding the item fails.
                                        if (checkBox_applyFilters.Checked && checkbox_logFilePath.Checked)
                                        {
                                            if (folderInfo.ContainerClass == IPF_CONTACT)
                                            {
                                                // Contacts, appointments and tasks use the MAPI
                                                // subject as their log text; these class tests use
                                                // exact equality.
                                                strSubject = mapiMsg.Subject;
                                            }
                                            else if (folderInfo.ContainerClass == IPF_APPOINTMENT)
                                            {
                                                strSubject = mapiMsg.Subject;
                                            }
                                            else if (folderInfo.ContainerClass == IPF_TASK)
                                            {
                                                strSubject = mapiMsg.Subject;
                                            }
                                            else
                                            {
                                                string _subject = string.Empty;
                                                string _subjectTmp = string.Empty;
                                                string _fromemail = string.Empty;
                                                string _fromemailTmp = string.Empty;
                                                string _day = string.Empty;
                                                string _month = string.Empty;
                                                string _year = string.Empty;
                                                string _hour = string.Empty;
                                                string _minute = string.Empty;
                                                string _second = string.Empty;
                                                try
                                                {
                                                    // Subject and sender are cleaned with the same
                                                    // underscore mapping used for folder names. The
                                                    // subject is also trimmed and the sender is not, and
                                                    // a failing step leaves that part empty.
                                                    if (Msg.Subject.ToString().Length > 0)
                                                    {
                                                        _subjectTmp = Msg.Subject.ToString();
                                                        _subjectTmp = _subjectTmp.Trim();
                                                        _subjectTmp = _subjectTmp.Replace(':', '_');
                                                        _subjectTmp = _subjectTmp.Replace('*', '_');
                                                        _subjectTmp = _subjectTmp.Replace('?', '_');
                                                        _subjectTmp = _subjectTmp.Replace('>', '_');
                                                        _subjectTmp = _subjectTmp.Replace('<', '_');
                                                        _subjectTmp = _subjectTmp.Replace('|', '_');
                                                        _subjectTmp = _subjectTmp.Replace('"', '_');
                                                        _subjectTmp = _subjectTmp.Replace('\\', '_');
                                                        _subjectTmp = _subjectTmp.Replace('/', '_');
                                                        _subjectTmp = _subjectTmp.Replace('\t', '_');
                                                        _subjectTmp = _subjectTmp.Replace('\n', '_');
                                                    }
                                                }
                                                catch { }
                                                try
                                                {
                                                    if (Msg.From.ToString().Length > 0)
                                                    {
                                                        _fromemailTmp = Msg.From.ToString();
                                                        _fromemailTmp = _fromemailTmp.Replace(':', '_');
                                                        _fromemailTmp = _fromemailTmp.Replace('*', '_');
                                                        _fromemailTmp = _fromemailTmp.Replace('?', '_');
                                                        _fromemailTmp = _fromemailTmp.Replace('>', '_');
                                                        _fromemailTmp = _fromemailTmp.Replace('<', '_');
                                                        _fromemailTmp = _fromemailTmp.Replace('|', '_');
                                                        _fromemailTmp = _fromemailTmp.Replace('"', '_');
                                                        _fromemailTmp = _fromemailTmp.Replace('\\', '_');
                                                        _fromemailTmp = _fromemailTmp.Replace('/', '_');
                                                        _fromemailTmp = _fromemailTmp.Replace('\t', '_');
                                                        _fromemailTmp = _fromemailTmp.Replace('\n', '_');
                                                    }
                                                }
                                                catch { }
                                                try
                                                {
                                                    // The time parts come from DeliveryTime, and if
                                                    // reading it throws they come from the MailMessage
                                                    // Date instead.
                                                    _day = mapiMsg.DeliveryTime.Day.ToString();
                                                    _month = mapiMsg.DeliveryTime.Month.ToString();
                                                    _year = mapiMsg.DeliveryTime.Year.ToString();
                                                    _hour = mapiMsg.DeliveryTime.Hour.ToString();
                                                    _minute = mapiMsg.DeliveryTime.Minute.ToString();
                                                    _second = mapiMsg.DeliveryTime.Second.ToString();

                                                }
                                                catch
                                                {
                                                    _day = Msg.Date.Day.ToString();
                                                    _month = Msg.Date.Month.ToString();
                                                    _year = Msg.Date.Year.ToString();
                                                    _hour = Msg.Date.Hour.ToString();
                                                    _minute = Msg.Date.Minute.ToString();
                                                    _second = Msg.Date.Second.ToString();
                                                }

                                                // The log text is day_month_year_hour_minute, then
                                                // the sender and the subject, separated by
                                                // backslashes, with no zero padding and no seconds.
                                                // For day 5, month 3, hour 14 and minute 7, the time
                                                // part reads 5_3_, then the year, then _14_7.
                                                _subject = _day + "_" + _month + "_" + _year + "_" + _hour + "_" + _minute + "\\" + _fromemailTmp + "\\" + _subjectTmp;
                                                strSubject = _subject;
                                            }
                                        }
                                    }
                                    catch { }
                                    // An item is exported by default. With filters on, mail items
                                    // go through CheckSelectedDateOrNot with the sender and date,
                                    // while contact and calendar folders pass every item, and a
                                    // check that throws also lets the item through.
                                    bool isItemSelected = true;
                                    if (checkBox_applyFilters.Checked)
                                    {
                                        try
                                        {
                                            if (folderInfo.ContainerClass.IndexOf(IPF_CONTACT, 0) == 0 || folderInfo.ContainerClass == IPF_APPOINTMENT)
                                            {
                                                isItemSelected = true;
                                            }
                                            else
                                                isItemSelected = CheckSelectedDateOrNot(mapiMsg, Msg.From.ToString(), Msg.Date);
                                        }
                                        catch
                                        {
                                            isItemSelected = true;
                                        }
                                    }
                                    if (isItemSelected)
                                    {
                                        // Only mode 0 writes the item here, by adding the MAPI
                                        // message to folderInfo_Write, and itemAddedCount rises
                                        // only after a successful add.
                                        if (iSavingType == 0)
                                        {
                                            try
                                            {

                                                folderInfo_Write.AddMessage(mapiMsg);
                                                itemAddedCount++;
                                            }
                                            catch
                                            {
                                                try
                                                {
                                                    if (checkBox_applyFilters.Checked && checkbox_logFilePath.Checked)
                                                    {
                                                        // A failed add is shown in the progress display with
                                                        // the log subject when logging is on; otherwise the
                                                        // item is dropped silently.
                                                        DisplayValuesProgressBar(folderpathstring + strSubject);
                                                    }
                                                }
                                                catch { }

                                            }
                                        }
                                        // if corruptemail is found then delete the temp file
                                        if (isFoundCorruptedEmail)
                                        {
                                            try
                                            {
                                                File.Delete(temp_MsgPath);
                                            }
                                            catch { }
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }

                                // Under filters, i counts the items processed, and the outer loop
                                // ends once it reaches ContentCount. For example, a single full
                                // read of a 40-item folder raises i to 40 and ends the loop.
                                if (isFilterApplied || checkBox_FilterSubstringTextbox.Checked)
                                {
                                    i++;
                                }
                            }


                        }
                        catch (Exception ex)
                        {

                            // When the source reports too many outstanding calls during paged
                            // reading, isTerminate is set, so every later folder visit returns at
                            // once. Any exception restores folderInfo from folderInfo_O and ends
                            // the item loop for this folder. The subfolder walk still runs, but
                            // with isTerminate set each child returns immediately.
                            if (ex.Message.ToLower().Contains("too many outstanding calls on this folder") && !isFilterApplied && !checkBox_FilterSubstringTextbox.Checked)
                            {
                                isTerminate = true;
                            }
                            folderInfo = folderInfo_O;
                            break;
                        }
                        // The page advance happens only without filters; with filters, i has
                        // already been advanced per item.
                        if (!isFilterApplied && !checkBox_FilterSubstringTextbox.Checked)
                        {
                            i += 100;
                        }
                    }
                    // Each file name listed in _excelFileNameWithItemCount gets a newline
                    // appended, and a failing append is skipped.
                    if (_excelFileNameWithItemCount.Count > 0)
                    {
                        for (int i = 0; i < _excelFileNameWithItemCount.Count; i++)
                        {
                            try
                            {
                                File.AppendAllText(_excelFileNameWithItemCount[i], "\n");
                            }
                            catch { }
                        }
                    }
                    // Mode 4 disposes the mbox writer opened for this folder. Mode 12 closes the
                    // stream and the writer and clears both, so the check after this block does
                    // not handle them again.
                    if (iSavingType == 4 && writer != null)
                        writer.Dispose();
                    else if (iSavingType == 12 && writer != null)
                    {
                        if (FStr != null)
                        {
                            FStr.Close();
                            FStr = null;
                        }
                        if (writer != null)
                        {
                            writer.Dispose();
                            writer = null;
                        }
                    }
                    try
                    {
                        string progressBar_tempstring = string.Empty;
                        // The summary line reads CountOfTotalItems :added/total, so 40 of 55 items
                        // gives CountOfTotalItems :40/55; mode 26 shows EntityNotExits with the
                        // listStr count instead. Outside mode 0 nothing in this method raises
                        // itemAddedCount, so the first number stays 0.
                        if (iSavingType == 26)
                            progressBar_tempstring = "EntityNotExits" + " :" + listStr.Count.ToString();
                        else
                            progressBar_tempstring = "CountOfTotalItems" + " :" + itemAddedCount.ToString() + "/" + itemCount.ToString();
                        DisplayValuesProgressBar(progressBar_tempstring);
                    }
                    catch { }
                }
                // A mode 12 file that the item loop did not take is closed here.
                if (FStr != null)
                {
                    writer.Dispose();
                    FStr.Close();
                }
                // If Folder contains no subFolders
                if (!folderInfo.HasSubFolders)
                {
                    // A folder with no subfolders clears the shared strCurrentFolderWithSlash and
                    // ends the call.
                    strCurrentFolderWithSlash = string.Empty;
                    return;
                }
                else
                {
                    // For a folder with children, strCurrentFolderWithSlash is set to the possibly
                    // sanitized or renamed name, and it is cleared again when it equals
                    // fromSlashtoBackSlash. Both branches then recurse into every subfolder in the
                    // same way.
                    strCurrentFolderWithSlash = str;
                    if (strCurrentFolderWithSlash == fromSlashtoBackSlash)
                    {
                        strCurrentFolderWithSlash = string.Empty;
                        foreach (FolderInfo folder in folderInfo.GetSubFolders())
                        {
                            try
                            {
                                // Calling the route for subfolders
                                // folderPath, strTreePath and strCurrentFolder are passed as they
                                // are now, so each child builds on this level's values.
                                ReadFolderStructure(iSavingType, folder, pst, folderInfo_Write, folderPath, strTreePath, strCurrentFolder, parentOffice365Folder, clientImapTarget, strSourcePath);
                            }
                            catch
                            {
                                // If the recursive call throws, it is made once more with the same
                                // arguments. A second failure leaves the loop and is swallowed by
                                // this call's outer catch, so the later siblings are skipped.
                                ReadFolderStructure(iSavingType, folder, pst, folderInfo_Write, folderPath, strTreePath, strCurrentFolder, parentOffice365Folder, clientImapTarget, strSourcePath);
                            }
                        }
                    }
                    else
                    {
                        foreach (FolderInfo folder in folderInfo.GetSubFolders())
                        {
                            try
                            {
                                // Calling the route for subfolders
                                ReadFolderStructure(iSavingType, folder, pst, folderInfo_Write, folderPath, strTreePath, strCurrentFolder, parentOffice365Folder, clientImapTarget, strSourcePath);
                            }
                            catch
                            {
                                // The same per-child retry as in the branch above.
                                ReadFolderStructure(iSavingType, folder, pst, folderInfo_Write, folderPath, strTreePath, strCurrentFolder, parentOffice365Folder, clientImapTarget, strSourcePath);
                            }
                        }
                    }
                }
            }
            catch { }
        }
    }
}
