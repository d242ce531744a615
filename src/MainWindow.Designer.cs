namespace WelneLix
{
	partial class MainWindow
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.label_source = new System.Windows.Forms.Label();
			this.textBox_source = new System.Windows.Forms.TextBox();
			this.button_load = new System.Windows.Forms.Button();
			this.treeView_folders = new System.Windows.Forms.TreeView();
			this.label_savingType = new System.Windows.Forms.Label();
			this.comboBox_savingType = new System.Windows.Forms.ComboBox();
			this.label_destination = new System.Windows.Forms.Label();
			this.textBox_destination = new System.Windows.Forms.TextBox();
			this.label_mailbox = new System.Windows.Forms.Label();
			this.textBox_mailbox = new System.Windows.Forms.TextBox();
			this.checkBox_keepFolderHierarchy = new System.Windows.Forms.CheckBox();
			this.checkBox_separatePst = new System.Windows.Forms.CheckBox();
			this.checkBox_splitBySize = new System.Windows.Forms.CheckBox();
			this.numericUpDown_splitSize = new System.Windows.Forms.NumericUpDown();
			this.checkBox_excludeDefaultFolders = new System.Windows.Forms.CheckBox();
			this.checkBox_keepDefaultFolders = new System.Windows.Forms.CheckBox();
			this.checkBox_removeTopFolder = new System.Windows.Forms.CheckBox();
			this.checkBox_saveInRoot = new System.Windows.Forms.CheckBox();
			this.checkbox_createFolderAsDisplayName = new System.Windows.Forms.CheckBox();
			this.checkBox_applyFilters = new System.Windows.Forms.CheckBox();
			this.checkBox_dateFilter = new System.Windows.Forms.CheckBox();
			this.dateTimePicker_from = new System.Windows.Forms.DateTimePicker();
			this.dateTimePicker_to = new System.Windows.Forms.DateTimePicker();
			this.checkBox_FilterSubstringTextbox = new System.Windows.Forms.CheckBox();
			this.textBox_filter = new System.Windows.Forms.TextBox();
			this.checkdefault_mail = new System.Windows.Forms.CheckBox();
			this.checkdefault_contact = new System.Windows.Forms.CheckBox();
			this.checkdefault_cal = new System.Windows.Forms.CheckBox();
			this.checkbox_logFilePath = new System.Windows.Forms.CheckBox();
			this.button_convert = new System.Windows.Forms.Button();
			this.button_stop = new System.Windows.Forms.Button();
			this.label_count = new System.Windows.Forms.Label();
			this.listBox_progress = new System.Windows.Forms.ListBox();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_splitSize)).BeginInit();
			this.SuspendLayout();
			// 
			// label_source
			// 
			this.label_source.AutoSize = true;
			this.label_source.Location = new System.Drawing.Point(12, 15);
			this.label_source.Name = "label_source";
			this.label_source.TabIndex = 0;
			this.label_source.Text = "Source store:";
			// 
			// textBox_source
			// 
			this.textBox_source.Location = new System.Drawing.Point(110, 12);
			this.textBox_source.Name = "textBox_source";
			this.textBox_source.Size = new System.Drawing.Size(460, 20);
			this.textBox_source.TabIndex = 1;
			// 
			// button_load
			// 
			this.button_load.Location = new System.Drawing.Point(580, 10);
			this.button_load.Name = "button_load";
			this.button_load.Size = new System.Drawing.Size(75, 23);
			this.button_load.TabIndex = 2;
			this.button_load.Text = "Load";
			this.button_load.Click += new System.EventHandler(this.button_load_Click);
			// 
			// treeView_folders
			// 
			this.treeView_folders.CheckBoxes = true;
			this.treeView_folders.Location = new System.Drawing.Point(12, 42);
			this.treeView_folders.Name = "treeView_folders";
			this.treeView_folders.Size = new System.Drawing.Size(300, 335);
			this.treeView_folders.TabIndex = 3;
			// 
			// label_savingType
			// 
			this.label_savingType.AutoSize = true;
			this.label_savingType.Location = new System.Drawing.Point(325, 45);
			this.label_savingType.Name = "label_savingType";
			this.label_savingType.TabIndex = 4;
			this.label_savingType.Text = "Saving type:";
			// 
			// comboBox_savingType
			// 
			this.comboBox_savingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_savingType.Items.AddRange(new object[] {
			"0 - New PST file",
			"4 - Folders with an MBOX file each",
			"9 - Folders, calendars into <destination>_Contact",
			"10 - Read folders only, nothing written",
			"11 - Exchange mailbox folders",
			"12 - CSV directory and file per folder",
			"15 - Exchange mailbox folders, Inbox/Sent/Deleted as folders",
			"17 - Folders, calendar items only",
			"18 - Folders, contact items only",
			"21 - Folders",
			"22 - OPIM directories and MBOX entries",
			"23 - Folders, calendars into <destination>_Calendar",
			"24 - Exchange mailbox folders, no disk path",
			"26 - Count the items the filter leaves out"});
			this.comboBox_savingType.Location = new System.Drawing.Point(420, 42);
			this.comboBox_savingType.Name = "comboBox_savingType";
			this.comboBox_savingType.Size = new System.Drawing.Size(320, 21);
			this.comboBox_savingType.TabIndex = 5;
			// 
			// label_destination
			// 
			this.label_destination.AutoSize = true;
			this.label_destination.Location = new System.Drawing.Point(325, 75);
			this.label_destination.Name = "label_destination";
			this.label_destination.TabIndex = 6;
			this.label_destination.Text = "Destination:";
			// 
			// textBox_destination
			// 
			this.textBox_destination.Location = new System.Drawing.Point(420, 72);
			this.textBox_destination.Name = "textBox_destination";
			this.textBox_destination.Size = new System.Drawing.Size(320, 20);
			this.textBox_destination.TabIndex = 7;
			// 
			// label_mailbox
			// 
			this.label_mailbox.AutoSize = true;
			this.label_mailbox.Location = new System.Drawing.Point(325, 105);
			this.label_mailbox.Name = "label_mailbox";
			this.label_mailbox.TabIndex = 8;
			this.label_mailbox.Text = "Mailbox file:";
			// 
			// textBox_mailbox
			// 
			this.textBox_mailbox.Location = new System.Drawing.Point(420, 102);
			this.textBox_mailbox.Name = "textBox_mailbox";
			this.textBox_mailbox.Size = new System.Drawing.Size(320, 20);
			this.textBox_mailbox.TabIndex = 9;
			// 
			// checkBox_keepFolderHierarchy
			// 
			this.checkBox_keepFolderHierarchy.AutoSize = true;
			this.checkBox_keepFolderHierarchy.Location = new System.Drawing.Point(325, 132);
			this.checkBox_keepFolderHierarchy.Name = "checkBox_keepFolderHierarchy";
			this.checkBox_keepFolderHierarchy.TabIndex = 10;
			this.checkBox_keepFolderHierarchy.Text = "Keep folder hierarchy";
			// 
			// checkBox_separatePst
			// 
			this.checkBox_separatePst.AutoSize = true;
			this.checkBox_separatePst.Location = new System.Drawing.Point(540, 132);
			this.checkBox_separatePst.Name = "checkBox_separatePst";
			this.checkBox_separatePst.TabIndex = 11;
			this.checkBox_separatePst.Text = "Separate PST per folder";
			// 
			// checkBox_splitBySize
			// 
			this.checkBox_splitBySize.AutoSize = true;
			this.checkBox_splitBySize.Location = new System.Drawing.Point(325, 157);
			this.checkBox_splitBySize.Name = "checkBox_splitBySize";
			this.checkBox_splitBySize.TabIndex = 12;
			this.checkBox_splitBySize.Text = "Split by size (KB):";
			// 
			// numericUpDown_splitSize
			// 
			this.numericUpDown_splitSize.Maximum = new decimal(new int[] {
			100000000,
			0,
			0,
			0});
			this.numericUpDown_splitSize.Location = new System.Drawing.Point(470, 155);
			this.numericUpDown_splitSize.Name = "numericUpDown_splitSize";
			this.numericUpDown_splitSize.Size = new System.Drawing.Size(90, 20);
			this.numericUpDown_splitSize.TabIndex = 13;
			// 
			// checkBox_excludeDefaultFolders
			// 
			this.checkBox_excludeDefaultFolders.AutoSize = true;
			this.checkBox_excludeDefaultFolders.Location = new System.Drawing.Point(325, 182);
			this.checkBox_excludeDefaultFolders.Name = "checkBox_excludeDefaultFolders";
			this.checkBox_excludeDefaultFolders.TabIndex = 14;
			this.checkBox_excludeDefaultFolders.Text = "Exclude default folders";
			// 
			// checkBox_keepDefaultFolders
			// 
			this.checkBox_keepDefaultFolders.AutoSize = true;
			this.checkBox_keepDefaultFolders.Location = new System.Drawing.Point(540, 182);
			this.checkBox_keepDefaultFolders.Name = "checkBox_keepDefaultFolders";
			this.checkBox_keepDefaultFolders.TabIndex = 15;
			this.checkBox_keepDefaultFolders.Text = "Keep default folders";
			// 
			// checkBox_removeTopFolder
			// 
			this.checkBox_removeTopFolder.AutoSize = true;
			this.checkBox_removeTopFolder.Location = new System.Drawing.Point(325, 207);
			this.checkBox_removeTopFolder.Name = "checkBox_removeTopFolder";
			this.checkBox_removeTopFolder.TabIndex = 16;
			this.checkBox_removeTopFolder.Text = "Remove top folder";
			// 
			// checkBox_saveInRoot
			// 
			this.checkBox_saveInRoot.AutoSize = true;
			this.checkBox_saveInRoot.Location = new System.Drawing.Point(540, 207);
			this.checkBox_saveInRoot.Name = "checkBox_saveInRoot";
			this.checkBox_saveInRoot.TabIndex = 17;
			this.checkBox_saveInRoot.Text = "Save in mailbox root";
			// 
			// checkbox_createFolderAsDisplayName
			// 
			this.checkbox_createFolderAsDisplayName.AutoSize = true;
			this.checkbox_createFolderAsDisplayName.Location = new System.Drawing.Point(325, 232);
			this.checkbox_createFolderAsDisplayName.Name = "checkbox_createFolderAsDisplayName";
			this.checkbox_createFolderAsDisplayName.TabIndex = 18;
			this.checkbox_createFolderAsDisplayName.Text = "Create folder as display name";
			// 
			// checkBox_applyFilters
			// 
			this.checkBox_applyFilters.AutoSize = true;
			this.checkBox_applyFilters.Location = new System.Drawing.Point(325, 262);
			this.checkBox_applyFilters.Name = "checkBox_applyFilters";
			this.checkBox_applyFilters.TabIndex = 19;
			this.checkBox_applyFilters.Text = "Apply filters";
			// 
			// checkBox_dateFilter
			// 
			this.checkBox_dateFilter.AutoSize = true;
			this.checkBox_dateFilter.Location = new System.Drawing.Point(345, 287);
			this.checkBox_dateFilter.Name = "checkBox_dateFilter";
			this.checkBox_dateFilter.TabIndex = 20;
			this.checkBox_dateFilter.Text = "Date from";
			// 
			// dateTimePicker_from
			// 
			this.dateTimePicker_from.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker_from.Location = new System.Drawing.Point(440, 285);
			this.dateTimePicker_from.Name = "dateTimePicker_from";
			this.dateTimePicker_from.Size = new System.Drawing.Size(140, 20);
			this.dateTimePicker_from.TabIndex = 21;
			// 
			// dateTimePicker_to
			// 
			this.dateTimePicker_to.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker_to.Location = new System.Drawing.Point(600, 285);
			this.dateTimePicker_to.Name = "dateTimePicker_to";
			this.dateTimePicker_to.Size = new System.Drawing.Size(140, 20);
			this.dateTimePicker_to.TabIndex = 22;
			// 
			// checkBox_FilterSubstringTextbox
			// 
			this.checkBox_FilterSubstringTextbox.AutoSize = true;
			this.checkBox_FilterSubstringTextbox.Location = new System.Drawing.Point(345, 312);
			this.checkBox_FilterSubstringTextbox.Name = "checkBox_FilterSubstringTextbox";
			this.checkBox_FilterSubstringTextbox.TabIndex = 23;
			this.checkBox_FilterSubstringTextbox.Text = "Filter text:";
			// 
			// textBox_filter
			// 
			this.textBox_filter.Location = new System.Drawing.Point(440, 310);
			this.textBox_filter.Name = "textBox_filter";
			this.textBox_filter.Size = new System.Drawing.Size(300, 20);
			this.textBox_filter.TabIndex = 24;
			// 
			// checkdefault_mail
			// 
			this.checkdefault_mail.AutoSize = true;
			this.checkdefault_mail.Location = new System.Drawing.Point(345, 337);
			this.checkdefault_mail.Name = "checkdefault_mail";
			this.checkdefault_mail.TabIndex = 25;
			this.checkdefault_mail.Text = "Mail folders";
			// 
			// checkdefault_contact
			// 
			this.checkdefault_contact.AutoSize = true;
			this.checkdefault_contact.Location = new System.Drawing.Point(460, 337);
			this.checkdefault_contact.Name = "checkdefault_contact";
			this.checkdefault_contact.TabIndex = 26;
			this.checkdefault_contact.Text = "Contact folders";
			// 
			// checkdefault_cal
			// 
			this.checkdefault_cal.AutoSize = true;
			this.checkdefault_cal.Location = new System.Drawing.Point(590, 337);
			this.checkdefault_cal.Name = "checkdefault_cal";
			this.checkdefault_cal.TabIndex = 27;
			this.checkdefault_cal.Text = "Calendar folders";
			// 
			// checkbox_logFilePath
			// 
			this.checkbox_logFilePath.AutoSize = true;
			this.checkbox_logFilePath.Location = new System.Drawing.Point(345, 362);
			this.checkbox_logFilePath.Name = "checkbox_logFilePath";
			this.checkbox_logFilePath.TabIndex = 28;
			this.checkbox_logFilePath.Text = "Log item names";
			// 
			// button_convert
			// 
			this.button_convert.Location = new System.Drawing.Point(12, 385);
			this.button_convert.Name = "button_convert";
			this.button_convert.Size = new System.Drawing.Size(75, 23);
			this.button_convert.TabIndex = 29;
			this.button_convert.Text = "Convert";
			this.button_convert.Click += new System.EventHandler(this.button_convert_Click);
			// 
			// button_stop
			// 
			this.button_stop.Location = new System.Drawing.Point(95, 385);
			this.button_stop.Name = "button_stop";
			this.button_stop.Size = new System.Drawing.Size(75, 23);
			this.button_stop.TabIndex = 30;
			this.button_stop.Text = "Stop";
			this.button_stop.Click += new System.EventHandler(this.button_stop_Click);
			// 
			// label_count
			// 
			this.label_count.AutoSize = true;
			this.label_count.Location = new System.Drawing.Point(185, 390);
			this.label_count.Name = "label_count";
			this.label_count.TabIndex = 31;
			// 
			// listBox_progress
			// 
			this.listBox_progress.Location = new System.Drawing.Point(12, 415);
			this.listBox_progress.Name = "listBox_progress";
			this.listBox_progress.Size = new System.Drawing.Size(728, 186);
			this.listBox_progress.TabIndex = 32;
			// 
			// MainWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(754, 613);
			this.Controls.Add(this.label_source);
			this.Controls.Add(this.textBox_source);
			this.Controls.Add(this.button_load);
			this.Controls.Add(this.treeView_folders);
			this.Controls.Add(this.label_savingType);
			this.Controls.Add(this.comboBox_savingType);
			this.Controls.Add(this.label_destination);
			this.Controls.Add(this.textBox_destination);
			this.Controls.Add(this.label_mailbox);
			this.Controls.Add(this.textBox_mailbox);
			this.Controls.Add(this.checkBox_keepFolderHierarchy);
			this.Controls.Add(this.checkBox_separatePst);
			this.Controls.Add(this.checkBox_splitBySize);
			this.Controls.Add(this.numericUpDown_splitSize);
			this.Controls.Add(this.checkBox_excludeDefaultFolders);
			this.Controls.Add(this.checkBox_keepDefaultFolders);
			this.Controls.Add(this.checkBox_removeTopFolder);
			this.Controls.Add(this.checkBox_saveInRoot);
			this.Controls.Add(this.checkbox_createFolderAsDisplayName);
			this.Controls.Add(this.checkBox_applyFilters);
			this.Controls.Add(this.checkBox_dateFilter);
			this.Controls.Add(this.dateTimePicker_from);
			this.Controls.Add(this.dateTimePicker_to);
			this.Controls.Add(this.checkBox_FilterSubstringTextbox);
			this.Controls.Add(this.textBox_filter);
			this.Controls.Add(this.checkdefault_mail);
			this.Controls.Add(this.checkdefault_contact);
			this.Controls.Add(this.checkdefault_cal);
			this.Controls.Add(this.checkbox_logFilePath);
			this.Controls.Add(this.button_convert);
			this.Controls.Add(this.button_stop);
			this.Controls.Add(this.label_count);
			this.Controls.Add(this.listBox_progress);
			this.Name = "MainWindow";
			this.Text = "WelneLix";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_splitSize)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		internal System.Windows.Forms.Label label_source;
		internal System.Windows.Forms.TextBox textBox_source;
		internal System.Windows.Forms.Button button_load;
		internal System.Windows.Forms.TreeView treeView_folders;
		internal System.Windows.Forms.Label label_savingType;
		internal System.Windows.Forms.ComboBox comboBox_savingType;
		internal System.Windows.Forms.Label label_destination;
		internal System.Windows.Forms.TextBox textBox_destination;
		internal System.Windows.Forms.Label label_mailbox;
		internal System.Windows.Forms.TextBox textBox_mailbox;
		internal System.Windows.Forms.CheckBox checkBox_keepFolderHierarchy;
		internal System.Windows.Forms.CheckBox checkBox_separatePst;
		internal System.Windows.Forms.CheckBox checkBox_splitBySize;
		internal System.Windows.Forms.NumericUpDown numericUpDown_splitSize;
		internal System.Windows.Forms.CheckBox checkBox_excludeDefaultFolders;
		internal System.Windows.Forms.CheckBox checkBox_keepDefaultFolders;
		internal System.Windows.Forms.CheckBox checkBox_removeTopFolder;
		internal System.Windows.Forms.CheckBox checkBox_saveInRoot;
		internal System.Windows.Forms.CheckBox checkbox_createFolderAsDisplayName;
		internal System.Windows.Forms.CheckBox checkBox_applyFilters;
		internal System.Windows.Forms.CheckBox checkBox_dateFilter;
		internal System.Windows.Forms.DateTimePicker dateTimePicker_from;
		internal System.Windows.Forms.DateTimePicker dateTimePicker_to;
		internal System.Windows.Forms.CheckBox checkBox_FilterSubstringTextbox;
		internal System.Windows.Forms.TextBox textBox_filter;
		internal System.Windows.Forms.CheckBox checkdefault_mail;
		internal System.Windows.Forms.CheckBox checkdefault_contact;
		internal System.Windows.Forms.CheckBox checkdefault_cal;
		internal System.Windows.Forms.CheckBox checkbox_logFilePath;
		internal System.Windows.Forms.Button button_convert;
		internal System.Windows.Forms.Button button_stop;
		internal System.Windows.Forms.Label label_count;
		internal System.Windows.Forms.ListBox listBox_progress;
	}
}
