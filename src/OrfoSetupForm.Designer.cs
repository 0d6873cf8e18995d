namespace OrfoSetup2
{
    partial class OrfoSetupForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ImageList imageListDicTree;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrfoSetupForm));
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.keyTextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.linkLabelChange = new System.Windows.Forms.LinkLabel();
            this.label8 = new System.Windows.Forms.Label();
            this.linkLabelShow = new System.Windows.Forms.LinkLabel();
            this.labelKeyValid = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button3 = new System.Windows.Forms.Button();
            this.checkBoxAutoUpdate = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.labelLastUpdate = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.linkLabelOrfo = new System.Windows.Forms.LinkLabel();
            this.linkLabelRenrilix = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.labelOrfoName = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBoxHyphOptions = new System.Windows.Forms.GroupBox();
            this.comboBoxHyphQuality = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.comboBoxHyphOrigLID = new System.Windows.Forms.ComboBox();
            this.radioHyphMSModule = new System.Windows.Forms.RadioButton();
            this.radioHyphAlwaysSkip = new System.Windows.Forms.RadioButton();
            this.groupSpellingApps = new System.Windows.Forms.GroupBox();
            this.groupBoxRussianOnly = new System.Windows.Forms.GroupBox();
            this.checkBoxYo = new System.Windows.Forms.CheckBox();
            this.groupBoxGermanOnly = new System.Windows.Forms.GroupBox();
            this.radioPreReform = new System.Windows.Forms.RadioButton();
            this.radioPostReform = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBoxOrigLid = new System.Windows.Forms.ComboBox();
            this.radioOrfoEnModule = new System.Windows.Forms.RadioButton();
            this.radioMSOffice = new System.Windows.Forms.RadioButton();
            this.radioMarkUnknown = new System.Windows.Forms.RadioButton();
            this.radioAlwaysSkip = new System.Windows.Forms.RadioButton();
            this.checkBoxLearning = new System.Windows.Forms.CheckBox();
            this.groupLanguageApps = new System.Windows.Forms.GroupBox();
            this.comboBoxLanguages = new System.Windows.Forms.ComboBox();
            this.labelLangExplanation = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.treeApplications = new System.Windows.Forms.TreeView();
            this.imageListAppIcons = new System.Windows.Forms.ImageList(this.components);
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.button4 = new System.Windows.Forms.Button();
            this.buttonUserDictionaries = new System.Windows.Forms.Button();
            this.treeViewDictionaries = new System.Windows.Forms.TreeView();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.intelYoPercent = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.checkBoxToolBarMS = new System.Windows.Forms.CheckBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageListHyph = new System.Windows.Forms.ImageList(this.components);
            imageListDicTree = new System.Windows.Forms.ImageList(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.groupBoxHyphOptions.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupSpellingApps.SuspendLayout();
            this.groupBoxRussianOnly.SuspendLayout();
            this.groupBoxGermanOnly.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupLanguageApps.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intelYoPercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // imageListDicTree
            // 
            imageListDicTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListDicTree.ImageStream")));
            imageListDicTree.TransparentColor = System.Drawing.Color.Transparent;
            imageListDicTree.Images.SetKeyName(0, "Checked.png");
            imageListDicTree.Images.SetKeyName(1, "CheckedDisabled.png");
            imageListDicTree.Images.SetKeyName(2, "UnChecked.png");
            imageListDicTree.Images.SetKeyName(3, "plus.png");
            imageListDicTree.Images.SetKeyName(4, "minus.png");
            imageListDicTree.Images.SetKeyName(5, "UnCheckedDisabled.png");
            // 
            // button1
            // 
            this.button1.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.HotTrack = true;
            this.tabControl1.ImageList = this.imageList1;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.labelVersion);
            this.tabPage1.Controls.Add(this.linkLabelOrfo);
            this.tabPage1.Controls.Add(this.linkLabelRenrilix);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.pictureBox1);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.labelOrfoName);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.ToolTipText = global::OrfoSetup2.Properties.Resources.spelling;
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.keyTextBox);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.linkLabelChange);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.linkLabelShow);
            this.groupBox3.Controls.Add(this.labelKeyValid);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // keyTextBox
            // 
            this.keyTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.keyTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.keyTextBox, "keyTextBox");
            this.keyTextBox.Name = "keyTextBox";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.label7.Name = "label7";
            // 
            // linkLabelChange
            // 
            resources.ApplyResources(this.linkLabelChange, "linkLabelChange");
            this.linkLabelChange.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.linkLabelChange.Name = "linkLabelChange";
            this.linkLabelChange.TabStop = true;
            this.linkLabelChange.VisitedLinkColor = System.Drawing.Color.Blue;
            this.linkLabelChange.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelChange_LinkClicked);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.label8.Name = "label8";
            // 
            // linkLabelShow
            // 
            resources.ApplyResources(this.linkLabelShow, "linkLabelShow");
            this.linkLabelShow.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.linkLabelShow.Name = "linkLabelShow";
            this.linkLabelShow.TabStop = true;
            this.linkLabelShow.VisitedLinkColor = System.Drawing.Color.Blue;
            this.linkLabelShow.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelShow_LinkClicked);
            // 
            // labelKeyValid
            // 
            resources.ApplyResources(this.labelKeyValid, "labelKeyValid");
            this.labelKeyValid.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.labelKeyValid.Name = "labelKeyValid";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button3);
            this.groupBox2.Controls.Add(this.checkBoxAutoUpdate);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.labelLastUpdate);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // checkBoxAutoUpdate
            // 
            resources.ApplyResources(this.checkBoxAutoUpdate, "checkBoxAutoUpdate");
            this.checkBoxAutoUpdate.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.checkBoxAutoUpdate.Name = "checkBoxAutoUpdate";
            this.checkBoxAutoUpdate.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.label5.Name = "label5";
            // 
            // labelLastUpdate
            // 
            resources.ApplyResources(this.labelLastUpdate, "labelLastUpdate");
            this.labelLastUpdate.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.labelLastUpdate.Name = "labelLastUpdate";
            // 
            // labelVersion
            // 
            resources.ApplyResources(this.labelVersion, "labelVersion");
            this.labelVersion.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.labelVersion.Name = "labelVersion";
            // 
            // linkLabelOrfo
            // 
            resources.ApplyResources(this.linkLabelOrfo, "linkLabelOrfo");
            this.linkLabelOrfo.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.linkLabelOrfo.Name = "linkLabelOrfo";
            this.linkLabelOrfo.TabStop = true;
            this.linkLabelOrfo.VisitedLinkColor = System.Drawing.Color.Blue;
            this.linkLabelOrfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRenrilix_LinkClicked);
            // 
            // linkLabelRenrilix
            // 
            resources.ApplyResources(this.linkLabelRenrilix, "linkLabelRenrilix");
            this.linkLabelRenrilix.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.linkLabelRenrilix.Name = "linkLabelRenrilix";
            this.linkLabelRenrilix.TabStop = true;
            this.linkLabelRenrilix.VisitedLinkColor = System.Drawing.Color.Blue;
            this.linkLabelRenrilix.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRenrilix_LinkClicked);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.label3.Name = "label3";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::OrfoSetup2.Properties.Resources.orfo256;
            this.pictureBox1.InitialImage = global::OrfoSetup2.Properties.Resources.orfo256;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.label2.Name = "label2";
            // 
            // labelOrfoName
            // 
            resources.ApplyResources(this.labelOrfoName, "labelOrfoName");
            this.labelOrfoName.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.labelOrfoName.Name = "labelOrfoName";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBoxHyphOptions);
            this.tabPage2.Controls.Add(this.groupSpellingApps);
            this.tabPage2.Controls.Add(this.groupLanguageApps);
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Controls.Add(this.treeApplications);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.ToolTipText = global::OrfoSetup2.Properties.Resources.spelling;
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBoxHyphOptions
            // 
            this.groupBoxHyphOptions.Controls.Add(this.comboBoxHyphQuality);
            this.groupBoxHyphOptions.Controls.Add(this.label1);
            this.groupBoxHyphOptions.Controls.Add(this.groupBox5);
            resources.ApplyResources(this.groupBoxHyphOptions, "groupBoxHyphOptions");
            this.groupBoxHyphOptions.Name = "groupBoxHyphOptions";
            this.groupBoxHyphOptions.TabStop = false;
            // 
            // comboBoxHyphQuality
            // 
            this.comboBoxHyphQuality.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxHyphQuality.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxHyphQuality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHyphQuality.FormattingEnabled = true;
            this.comboBoxHyphQuality.Items.AddRange(new object[] {
            resources.GetString("comboBoxHyphQuality.Items"),
            resources.GetString("comboBoxHyphQuality.Items1")});
            resources.ApplyResources(this.comboBoxHyphQuality, "comboBoxHyphQuality");
            this.comboBoxHyphQuality.Name = "comboBoxHyphQuality";
            this.comboBoxHyphQuality.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxHyphQuality_DrawItem);
            this.comboBoxHyphQuality.SelectedIndexChanged += new System.EventHandler(this.HyphenationActionChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.label1.Name = "label1";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.comboBoxHyphOrigLID);
            this.groupBox5.Controls.Add(this.radioHyphMSModule);
            this.groupBox5.Controls.Add(this.radioHyphAlwaysSkip);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // comboBoxHyphOrigLID
            // 
            this.comboBoxHyphOrigLID.DisplayMember = "0";
            this.comboBoxHyphOrigLID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHyphOrigLID.FormattingEnabled = true;
            this.comboBoxHyphOrigLID.Items.AddRange(new object[] {
            resources.GetString("comboBoxHyphOrigLID.Items"),
            resources.GetString("comboBoxHyphOrigLID.Items1"),
            resources.GetString("comboBoxHyphOrigLID.Items2")});
            resources.ApplyResources(this.comboBoxHyphOrigLID, "comboBoxHyphOrigLID");
            this.comboBoxHyphOrigLID.Name = "comboBoxHyphOrigLID";
            this.comboBoxHyphOrigLID.ValueMember = "0";
            this.comboBoxHyphOrigLID.SelectedIndexChanged += new System.EventHandler(this.HyphenationActionChanged);
            // 
            // radioHyphMSModule
            // 
            resources.ApplyResources(this.radioHyphMSModule, "radioHyphMSModule");
            this.radioHyphMSModule.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.radioHyphMSModule.Name = "radioHyphMSModule";
            this.radioHyphMSModule.TabStop = true;
            this.radioHyphMSModule.UseVisualStyleBackColor = true;
            this.radioHyphMSModule.CheckedChanged += new System.EventHandler(this.HyphenationActionChanged);
            // 
            // radioHyphAlwaysSkip
            // 
            resources.ApplyResources(this.radioHyphAlwaysSkip, "radioHyphAlwaysSkip");
            this.radioHyphAlwaysSkip.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.radioHyphAlwaysSkip.Name = "radioHyphAlwaysSkip";
            this.radioHyphAlwaysSkip.TabStop = true;
            this.radioHyphAlwaysSkip.UseVisualStyleBackColor = true;
            this.radioHyphAlwaysSkip.CheckedChanged += new System.EventHandler(this.HyphenationActionChanged);
            // 
            // groupSpellingApps
            // 
            this.groupSpellingApps.Controls.Add(this.groupBoxRussianOnly);
            this.groupSpellingApps.Controls.Add(this.groupBoxGermanOnly);
            this.groupSpellingApps.Controls.Add(this.groupBox1);
            this.groupSpellingApps.Controls.Add(this.checkBoxLearning);
            resources.ApplyResources(this.groupSpellingApps, "groupSpellingApps");
            this.groupSpellingApps.Name = "groupSpellingApps";
            this.groupSpellingApps.TabStop = false;
            // 
            // groupBoxRussianOnly
            // 
            this.groupBoxRussianOnly.Controls.Add(this.checkBoxYo);
            resources.ApplyResources(this.groupBoxRussianOnly, "groupBoxRussianOnly");
            this.groupBoxRussianOnly.Name = "groupBoxRussianOnly";
            this.groupBoxRussianOnly.TabStop = false;
            // 
            // checkBoxYo
            // 
            resources.ApplyResources(this.checkBoxYo, "checkBoxYo");
            this.checkBoxYo.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.checkBoxYo.Name = "checkBoxYo";
            this.checkBoxYo.UseVisualStyleBackColor = true;
            this.checkBoxYo.CheckedChanged += new System.EventHandler(this.SpellActionChanged);
            // 
            // groupBoxGermanOnly
            // 
            this.groupBoxGermanOnly.Controls.Add(this.radioPreReform);
            this.groupBoxGermanOnly.Controls.Add(this.radioPostReform);
            resources.ApplyResources(this.groupBoxGermanOnly, "groupBoxGermanOnly");
            this.groupBoxGermanOnly.Name = "groupBoxGermanOnly";
            this.groupBoxGermanOnly.TabStop = false;
            // 
            // radioPreReform
            // 
            resources.ApplyResources(this.radioPreReform, "radioPreReform");
            this.radioPreReform.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.radioPreReform.Name = "radioPreReform";
            this.radioPreReform.TabStop = true;
            this.radioPreReform.UseVisualStyleBackColor = true;
            this.radioPreReform.CheckedChanged += new System.EventHandler(this.SpellActionChanged);
            // 
            // radioPostReform
            // 
            resources.ApplyResources(this.radioPostReform, "radioPostReform");
            this.radioPostReform.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.radioPostReform.Name = "radioPostReform";
            this.radioPostReform.TabStop = true;
            this.radioPostReform.UseVisualStyleBackColor = true;
            this.radioPostReform.CheckedChanged += new System.EventHandler(this.SpellActionChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBoxOrigLid);
            this.groupBox1.Controls.Add(this.radioOrfoEnModule);
            this.groupBox1.Controls.Add(this.radioMSOffice);
            this.groupBox1.Controls.Add(this.radioMarkUnknown);
            this.groupBox1.Controls.Add(this.radioAlwaysSkip);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // comboBoxOrigLid
            // 
            this.comboBoxOrigLid.DisplayMember = "0";
            this.comboBoxOrigLid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOrigLid.FormattingEnabled = true;
            this.comboBoxOrigLid.Items.AddRange(new object[] {
            resources.GetString("comboBoxOrigLid.Items"),
            resources.GetString("comboBoxOrigLid.Items1"),
            resources.GetString("comboBoxOrigLid.Items2")});
            resources.ApplyResources(this.comboBoxOrigLid, "comboBoxOrigLid");
            this.comboBoxOrigLid.Name = "comboBoxOrigLid";
            this.comboBoxOrigLid.ValueMember = "0";
            this.comboBoxOrigLid.SelectedIndexChanged += new System.EventHandler(this.SpellActionChanged);
            // 
            // radioOrfoEnModule
            // 
            resources.ApplyResources(this.radioOrfoEnModule, "radioOrfoEnModule");
            this.radioOrfoEnModule.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.radioOrfoEnModule.Name = "radioOrfoEnModule";
            this.radioOrfoEnModule.TabStop = true;
            this.radioOrfoEnModule.UseVisualStyleBackColor = true;
            this.radioOrfoEnModule.CheckedChanged += new System.EventHandler(this.SpellActionChanged);
            // 
            // radioMSOffice
            // 
            resources.ApplyResources(this.radioMSOffice, "radioMSOffice");
            this.radioMSOffice.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.radioMSOffice.Name = "radioMSOffice";
            this.radioMSOffice.TabStop = true;
            this.radioMSOffice.UseVisualStyleBackColor = true;
            this.radioMSOffice.CheckedChanged += new System.EventHandler(this.SpellActionChanged);
            // 
            // radioMarkUnknown
            // 
            resources.ApplyResources(this.radioMarkUnknown, "radioMarkUnknown");
            this.radioMarkUnknown.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.radioMarkUnknown.Name = "radioMarkUnknown";
            this.radioMarkUnknown.TabStop = true;
            this.radioMarkUnknown.UseVisualStyleBackColor = true;
            this.radioMarkUnknown.CheckedChanged += new System.EventHandler(this.SpellActionChanged);
            // 
            // radioAlwaysSkip
            // 
            resources.ApplyResources(this.radioAlwaysSkip, "radioAlwaysSkip");
            this.radioAlwaysSkip.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.radioAlwaysSkip.Name = "radioAlwaysSkip";
            this.radioAlwaysSkip.TabStop = true;
            this.radioAlwaysSkip.UseVisualStyleBackColor = true;
            this.radioAlwaysSkip.CheckedChanged += new System.EventHandler(this.SpellActionChanged);
            // 
            // checkBoxLearning
            // 
            resources.ApplyResources(this.checkBoxLearning, "checkBoxLearning");
            this.checkBoxLearning.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.checkBoxLearning.Name = "checkBoxLearning";
            this.checkBoxLearning.UseVisualStyleBackColor = true;
            this.checkBoxLearning.CheckedChanged += new System.EventHandler(this.SpellActionChanged);
            // 
            // groupLanguageApps
            // 
            this.groupLanguageApps.Controls.Add(this.comboBoxLanguages);
            this.groupLanguageApps.Controls.Add(this.labelLangExplanation);
            resources.ApplyResources(this.groupLanguageApps, "groupLanguageApps");
            this.groupLanguageApps.Name = "groupLanguageApps";
            this.groupLanguageApps.TabStop = false;
            // 
            // comboBoxLanguages
            // 
            this.comboBoxLanguages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguages.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxLanguages, "comboBoxLanguages");
            this.comboBoxLanguages.Name = "comboBoxLanguages";
            this.comboBoxLanguages.SelectedIndexChanged += new System.EventHandler(this.comboBoxLanguages_SelectedIndexChanged);
            // 
            // labelLangExplanation
            // 
            resources.ApplyResources(this.labelLangExplanation, "labelLangExplanation");
            this.labelLangExplanation.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.labelLangExplanation.Name = "labelLangExplanation";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.label10.Name = "label10";
            // 
            // treeApplications
            // 
            resources.ApplyResources(this.treeApplications, "treeApplications");
            this.treeApplications.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.treeApplications.ImageList = this.imageListAppIcons;
            this.treeApplications.Name = "treeApplications";
            this.treeApplications.SelectedImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.treeApplications.ShowRootLines = false;
            this.treeApplications.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeApplications_AfterSelect);
            this.treeApplications.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeApplications_NodeMouseClick);
            // 
            // imageListAppIcons
            // 
            this.imageListAppIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListAppIcons.ImageStream")));
            this.imageListAppIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListAppIcons.Images.SetKeyName(0, "Checked.png");
            this.imageListAppIcons.Images.SetKeyName(1, "CheckedDisabled.png");
            this.imageListAppIcons.Images.SetKeyName(2, "UnChecked.png");
            this.imageListAppIcons.Images.SetKeyName(3, "na.png");
            this.imageListAppIcons.Images.SetKeyName(4, "Windows-8-Metro-icon.png");
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.button4);
            this.tabPage4.Controls.Add(this.buttonUserDictionaries);
            this.tabPage4.Controls.Add(this.treeViewDictionaries);
            this.tabPage4.Controls.Add(this.label4);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.ToolTipText = global::OrfoSetup2.Properties.Resources.spelling;
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.button4.Name = "button4";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // buttonUserDictionaries
            // 
            resources.ApplyResources(this.buttonUserDictionaries, "buttonUserDictionaries");
            this.buttonUserDictionaries.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.buttonUserDictionaries.Name = "buttonUserDictionaries";
            this.buttonUserDictionaries.UseVisualStyleBackColor = true;
            this.buttonUserDictionaries.Click += new System.EventHandler(this.buttonUserDictionaries_Click);
            // 
            // treeViewDictionaries
            // 
            resources.ApplyResources(this.treeViewDictionaries, "treeViewDictionaries");
            this.treeViewDictionaries.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.treeViewDictionaries.ImageList = imageListDicTree;
            this.treeViewDictionaries.Name = "treeViewDictionaries";
            this.treeViewDictionaries.SelectedImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.treeViewDictionaries.ShowPlusMinus = false;
            this.treeViewDictionaries.ShowRootLines = false;
            this.treeViewDictionaries.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeViewDictionaries_AfterExpand);
            this.treeViewDictionaries.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeViewDictionaries_AfterExpand);
            this.treeViewDictionaries.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewDictionaries_AfterSelect);
            this.treeViewDictionaries.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewDictionaries_NodeMouseClick);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.label4.Name = "label4";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.intelYoPercent);
            this.tabPage3.Controls.Add(this.label9);
            this.tabPage3.Controls.Add(this.label6);
            this.tabPage3.Controls.Add(this.pictureBox2);
            this.tabPage3.Controls.Add(this.checkBoxToolBarMS);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.ToolTipText = global::OrfoSetup2.Properties.Resources.spelling;
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // intelYoPercent
            // 
            resources.ApplyResources(this.intelYoPercent, "intelYoPercent");
            this.intelYoPercent.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.intelYoPercent.Name = "intelYoPercent";
            this.intelYoPercent.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::OrfoSetup2.Properties.Resources.toolbarscreen;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // checkBoxToolBarMS
            // 
            resources.ApplyResources(this.checkBoxToolBarMS, "checkBoxToolBarMS");
            this.checkBoxToolBarMS.ImageKey = global::OrfoSetup2.Properties.Resources.spelling;
            this.checkBoxToolBarMS.Name = "checkBoxToolBarMS";
            this.checkBoxToolBarMS.UseVisualStyleBackColor = true;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "apps_setup.png");
            this.imageList1.Images.SetKeyName(1, "dictionaries.png");
            this.imageList1.Images.SetKeyName(2, "general.png");
            this.imageList1.Images.SetKeyName(3, "Word.png");
            // 
            // imageListHyph
            // 
            this.imageListHyph.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListHyph.ImageStream")));
            this.imageListHyph.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListHyph.Images.SetKeyName(0, "book.png");
            this.imageListHyph.Images.SetKeyName(1, "paper.png");
            // 
            // OrfoSetupForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "OrfoSetupForm";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OrfoSetupForm_KeyDown);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBoxHyphOptions.ResumeLayout(false);
            this.groupBoxHyphOptions.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupSpellingApps.ResumeLayout(false);
            this.groupSpellingApps.PerformLayout();
            this.groupBoxRussianOnly.ResumeLayout(false);
            this.groupBoxRussianOnly.PerformLayout();
            this.groupBoxGermanOnly.ResumeLayout(false);
            this.groupBoxGermanOnly.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupLanguageApps.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intelYoPercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Button button1;
        public System.Windows.Forms.Button button2;
        public System.Windows.Forms.TabControl tabControl1;
        public System.Windows.Forms.TabPage tabPage1;
        public System.Windows.Forms.PictureBox pictureBox1;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label labelOrfoName;
        public System.Windows.Forms.TabPage tabPage2;
        public System.Windows.Forms.TabPage tabPage4;
        public System.Windows.Forms.TabPage tabPage3;
        public System.Windows.Forms.ImageList imageList1;
        public System.Windows.Forms.Label labelKeyValid;
        public System.Windows.Forms.Label label8;
        public System.Windows.Forms.TextBox keyTextBox;
        public System.Windows.Forms.Label label7;
        public System.Windows.Forms.Label labelLastUpdate;
        public System.Windows.Forms.Label label5;
        public System.Windows.Forms.Label labelVersion;
        public System.Windows.Forms.Button button3;
        public System.Windows.Forms.CheckBox checkBoxAutoUpdate;
        public System.Windows.Forms.LinkLabel linkLabelOrfo;
        public System.Windows.Forms.LinkLabel linkLabelRenrilix;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.LinkLabel linkLabelChange;
        public System.Windows.Forms.LinkLabel linkLabelShow;
        public System.Windows.Forms.GroupBox groupLanguageApps;
        public System.Windows.Forms.ComboBox comboBoxLanguages;
        public System.Windows.Forms.Label labelLangExplanation;
        public System.Windows.Forms.Label label10;
        public System.Windows.Forms.TreeView treeApplications;
        public System.Windows.Forms.GroupBox groupSpellingApps;
        public System.Windows.Forms.GroupBox groupBoxGermanOnly;
        public System.Windows.Forms.RadioButton radioPreReform;
        public System.Windows.Forms.RadioButton radioPostReform;
        public System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.ComboBox comboBoxOrigLid;
        public System.Windows.Forms.RadioButton radioOrfoEnModule;
        public System.Windows.Forms.RadioButton radioMSOffice;
        public System.Windows.Forms.RadioButton radioMarkUnknown;
        public System.Windows.Forms.RadioButton radioAlwaysSkip;
        public System.Windows.Forms.CheckBox checkBoxLearning;
        public System.Windows.Forms.GroupBox groupBoxRussianOnly;
        public System.Windows.Forms.CheckBox checkBoxYo;
        public System.Windows.Forms.CheckBox checkBoxToolBarMS;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ImageList imageListAppIcons;
        private System.Windows.Forms.GroupBox groupBoxHyphOptions;
        private System.Windows.Forms.ComboBox comboBoxHyphQuality;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.GroupBox groupBox5;
        public System.Windows.Forms.ComboBox comboBoxHyphOrigLID;
        public System.Windows.Forms.RadioButton radioHyphMSModule;
        public System.Windows.Forms.RadioButton radioHyphAlwaysSkip;
        private System.Windows.Forms.ImageList imageListHyph;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button buttonUserDictionaries;
        public System.Windows.Forms.TreeView treeViewDictionaries;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.NumericUpDown intelYoPercent;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label6;
    }
}
