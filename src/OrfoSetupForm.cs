/*
 * Runs a tabbed Windows Forms settings dialog for proofing tools. The constructor reads INI data,
 * picks the UI culture, builds the controls, then fills the application and dictionary trees
 * through ApplicationsData and DictionariesData. Selecting a tool node under an application fills
 * comboBoxLanguages, and that selection change configures the spelling or hyphenation panel for
 * that application and language. Control events write each edit into appPage or dicPage in memory,
 * and button1 runs the save sequence that writes them and guinit out before closing.
 * SelectedLangIndex maps the chosen combo entry back to a position in ApplicationsData.langCodes,
 * and tree image indices 0, 1 and 2 encode checked, checked-disabled and unchecked.
 */
using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Security.Permissions;
using System.Drawing;
using System.Threading;
using System.Globalization;

namespace OrfoSetup2
{
    public partial class OrfoSetupForm : Form
    {
        /// <summary>
        /// Windows session-end messages, handled in WndProc.
        /// </summary>
        public const int WM_QUERYENDSESSION = 0x0011;
        public const int WM_ENDSESSION = 0x0016;
        /// <summary>
        /// Default version string; GetOrfoVersion replaces it with the installed major.minor, and
        /// the registry paths built in SetupRussianAndUkrainian and StopMSSpeller embed it.
        /// </summary>
        public static string ORFO_VER = "16.0";
        ApplicationsData appPage;
        DictionariesData dicPage;
        GUInit guinit;
        private Image bookQuality;
        private Image paperQuality;
        /// <summary>
        /// Rows are indexed by context: 0 grammar, 1 thesaurus, 2 the generic text used when the
        /// application's lid value is 0, 3 hyphenation, 4 spelling. Columns are indexed by
        /// GUInit.wLanguageIndex, with column 1 in Russian and columns 0 and 2 identical.
        /// </summary>
        private string[,] langExplanations = new string[,]
        {
            {"This language will be used for options setup and grammar check", "Этот язык будет использоваться при проверке текста и настройке опций", "This language will be used for options setup and grammar check"},
            {"This language will be used for options setup and thesaurus", "Этот язык будет использоваться для показа синонимов и настройки опций", "This language will be used for options setup and thesaurus"},
            {"This language will be used for options setup", "Этот язык будет использоваться для настройки опций", "This language will be used for options setup"},
            {"This language will be used for hyphenation and options setup", "Этот язык будет использоваться для расстановки переносов и настройки опций", "This language will be used for hyphenation and options setup"},
            {"This language will be used for spelling check and options setup", "Этот язык будет использоваться при проверке текста и настройке опций", "This language will be used for spelling check and options setup"}
        };

        /// <summary>
        /// Windows API that registers this process to be restarted by the system; WndProc calls it
        /// with an empty command line and no flags when a session end is queried.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern uint RegisterApplicationRestart(string pwzCommandline, uint dwFlags);

        public OrfoSetupForm()
        {
            // The interface language must be known before the culture is set, so INI data is read
            // first.
            GUInit.ExtractIniData();

            // Setting CurrentUICulture before InitializeComponent makes the
            // ComponentResourceManager there load the German, Russian or English resources; any
            // other interface language falls back to English.
            switch (GUInit.wLangInterface)
            {
                case (short)GUInit.Languages.langGerman:
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("de-DE");
                    break;
                case (short)GUInit.Languages.langRussian:
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("ru-RU");
                    break;
                default:
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
                    break;
            }

            InitializeComponent();

            try
            {
                // Order matters: the version string must exist before registry paths use it, and
                // appPage must be parsed and displayed before DictionariesData is built over it.
                GetOrfoVersion();
                guinit = new GUInit(this);
                appPage = new ApplicationsData();
                appPage.ParseINIFile(imageListAppIcons);
                appPage.DisplayApplications(this);
                dicPage = new DictionariesData(appPage);
                dicPage.DisplayDictionaries(this);
                // Selecting the first root raises AfterSelect, which expands it and selects its
                // first tool node, which in turn fills comboBoxLanguages and configures the
                // matching panel.
                treeApplications.SelectedNode = treeApplications.Nodes[0];
                

                // These assignments raise SpellActionChanged and HyphenationActionChanged; each
                // handler writes settings only when the selected tree node is of its own kind.
                comboBoxOrigLid.SelectedIndex = comboBoxHyphQuality.SelectedIndex = 0;
                bookQuality = imageListHyph.Images[0];
                paperQuality = imageListHyph.Images[1];
                // The toolbar checkbox is usable only when bMSOfficeInstalled is set and the
                // toolbar exists, and starts checked only when it is usable and attached.
                checkBoxToolBarMS.Enabled = appPage.bMSOfficeInstalled && appPage.IsToolBarExist();
                checkBoxToolBarMS.Checked = checkBoxToolBarMS.Enabled && appPage.IsToolBarAttached();
                CenterToScreen();

                // Read with 100 as the default. A stored 0 also means 100, and other values are
                // clamped to the control's range, so a stored 30 becomes the Minimum of 50.
                int percent = Convert.ToInt32(Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Renrilix\\Orfo Wll\\IntelYo", "Percent", 100));
                if (percent == 0)
                    percent = 100;
                if (percent < intelYoPercent.Minimum)
                    percent = (int)intelYoPercent.Minimum;
                if (percent > intelYoPercent.Maximum)
                    percent = (int)intelYoPercent.Maximum;

                intelYoPercent.Value = percent;
            }
            catch (Exception ex)
            {

                // Any failure during setup is logged and reported, and then the process is ended
                // outright instead of leaving a half-built form.
                AddToLogFile(ex.ToString());
                MessageBox.Show("Program initialization error!", "Orfo Setup");
                Close();
                Process.GetCurrentProcess().Kill();
            }
        }

        /// <summary>
        /// Reads the installed version from the uninstall registry key into ORFO_VER; any
        /// exception, such as an unreadable value, is swallowed and leaves the previous value.
        /// </summary>
        void GetOrfoVersion()
        {
            try
            {
                // ORFO_VER keeps its default "16.0" if the read fails, and a missing major counts
                // as 16. For example, major 16 and minor 2 give "16.2".
                uint majVer = Convert.ToUInt32(Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\Orfo",
                    "VersionMajor", 16));
                uint minVer = Convert.ToUInt32(Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\Orfo",
                    "VersionMinor", 0));
                ORFO_VER = majVer.ToString() + "." + minVer.ToString();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reveals the stored key: PasswordChar '\0' turns masking off, editing is allowed, and
        /// only the Change link stays active until linkLabelChange masks it again.
        /// </summary>
        private void linkLabelShow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                keyTextBox.Enabled = true;
                keyTextBox.PasswordChar = '\0';
                linkLabelShow.Enabled = false;
                linkLabelChange.Enabled = true;
            }
            catch (Exception ex)
            {
                AddToLogFile(ex.ToString());
            }
        }

        /// <summary>
        /// Shared by both link labels; the sender decides which site is opened through the shell,
        /// and a failure to start is only logged.
        /// </summary>
        private void linkLabelRenrilix_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start((sender == linkLabelRenrilix) ? "http://www.vendor.example" : "http://www.product.example");
            }
            catch (Exception ex)
            {
                AddToLogFile(ex.ToString());
            }
        }

        /// <summary>
        /// Accepts a new key only after the checks below pass, then stores it as SN and returns the
        /// controls to their masked, read-only state. Blank or whitespace-only input does nothing.
        /// </summary>
        private void linkLabelChange_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string strkey = keyTextBox.Text.Trim();
                if (strkey.Length > 0)
                {
                    bool keyret = false;
                    uint ret;
                    // A key passes when IsUserKeyValid is positive and the registry Type equals
                    // the coefficient for the key's purpose; a trial key also needs a PERIOD value
                    // of 0. Type defaults to an empty string when missing, and a string never
                    // equals the int coefficient, so then every key is rejected.
                    if ((ret = GUInit.IsUserKeyValid(strkey)) > 0)
                    {
                        object uptype = Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Renrilix\\User\\Orfo", "Type", "");
                        uint keytype = GUInit.GetKeyInfo(strkey, (uint)GUInit.KeyInfoType.kitPURPOSE);
                        int productCoefficient = (int)GUInit.dwProductCoefficients[keytype];
                        if (uptype.Equals(productCoefficient))
                        {
                            if (GUInit.GetKeyInfo(strkey, (uint)GUInit.KeyInfoType.kitTRIAL) > 0)
                            {
                                if (GUInit.GetKeyInfo(strkey, (uint)GUInit.KeyInfoType.kitPERIOD) == 0)
                                {
                                    keyret = true;
                                }
                            }
                            else
                                keyret = true;
                        }
                    }

                    if (!keyret)
                    {
                        MessageBox.Show("The key is invalid or expired!", Text,
                           MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // Written at once, independent of the button1 save sequence.
                    Registry.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Renrilix\\User\\Orfo", "SN", strkey);

                    keyTextBox.PasswordChar = '*';
                    keyTextBox.Enabled = false;

                    linkLabelShow.Enabled = true;
                    linkLabelChange.Enabled = false;

                    // A fresh GUInit is built over the form and not stored; guinit still refers to
                    // the instance from the constructor, which is the one button1 saves.
                    new GUInit(this);
                }
            }
            catch (Exception ex)
            {
                AddToLogFile(ex.ToString());
            }
        }

        /// <summary>
        /// Appends to message.log relative to the current working directory, separating entries
        /// with a blank line; any write error is ignored so logging never throws.
        /// </summary>
        public static void AddToLogFile(string sMessage)
        {
            try
            {
                File.AppendAllText("message.log", sMessage + "\r\n\r\n");
            }
            catch (Exception)
            {
            }
        }

        public static void trace(string message)
        {
        }      

        #region TREE
        /// <summary>
        /// Root nodes are applications, and their children are tool nodes named spelling, grammar,
        /// hyphenation or thesaurus.
        /// </summary>
        private void treeApplications_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Selecting an application collapses the others and jumps to its first tool; that
                // assignment raises AfterSelect again for the child, so the fill runs once, from
                // the child. A root without children throws here and is logged.
                if (e.Node.Parent == null)
                {
                    this.treeApplications.CollapseAll();
                    e.Node.Expand();
                    this.treeApplications.SelectedNode = e.Node.Nodes[0];
                    return;
                }

                // The parent node's Name is the key appPage uses for the application.
                SingleApplication app = appPage.GetApplication(e.Node.Parent.Name);
                switch (e.Node.Name)
                {
                    case "spelling":
                        FillLangsListSpellingPage(app);
                        break;

                    case "grammar":
                        FillLangsListGrammarPage(app);
                        break;

                    case "hyphenation":
                        FillLangsListHyphenationPage(app);
                        break;

                    case "thesaurus":
                        FillLangsListThesaurusPage(app);
                        break;
                }
            }
            catch (Exception ex)
            {
                AddToLogFile(ex.ToString());
            }
        }

        public void FillLangsListSpellingPage(SingleApplication app)
        {
            // Items.Clear leaves no selection, so assigning any index other than -1 below raises
            // comboBoxLanguages_SelectedIndexChanged.
            comboBoxLanguages.Items.Clear();
            // Languages are added in langCodes order, and a duplicate entry in the app's list is
            // added only once. SelectedLangIndex finds the chosen entry's code by its name.
            for (short i = 0; i < ApplicationsData.langCodes.Length; i++)
                for (short j = 0; j < app.Spelling.Length; j++)
                {
                    if (app.Spelling[j].wLanguage == ApplicationsData.langCodes[i])
                    {
                        comboBoxLanguages.Items.Add(ApplicationsData.langsNames[i, GUInit.wLanguageIndex]);
                        break;
                    }
                }

            // When lidSpelling is 0, the first entry is selected. Otherwise the entry for that
            // code is, and -1 (code not in the box) clears the selection.
            comboBoxLanguages.SelectedIndex = (app.lidSpelling == 0 ? 0 : LangEntryIndex(app.lidSpelling));
        }

        /// <summary>
        /// The box's entry for a language code, found by the name it was added under; -1 if absent.
        /// </summary>
        private int LangEntryIndex(short lid)
        {
            // The position of lid in langCodes gives the row into langsNames; that name in the
            // current interface column is then looked up among the box's items.
            int i = Array.IndexOf(ApplicationsData.langCodes, lid);
            return (i < 0 ? -1 : comboBoxLanguages.Items.IndexOf(ApplicationsData.langsNames[i, GUInit.wLanguageIndex]));
        }

        /// <summary>
        /// The chosen entry's position in langCodes, found by its name; -1 if nothing is chosen.
        /// </summary>
        private int SelectedLangIndex()
        {
            // Linear scan comparing display text, so if two codes shared a name the first would be
            // returned.
            for (int i = 0; i < ApplicationsData.langCodes.Length; i++)
                if (ApplicationsData.langsNames[i, GUInit.wLanguageIndex] == (string)comboBoxLanguages.SelectedItem)
                    return i;
            return -1;
        }

        /// <summary>
        /// Unlike spelling and hyphenation, grammar always selects the first entry; with no grammar
        /// languages that assignment throws and the AfterSelect handler logs it.
        /// </summary>
        public void FillLangsListGrammarPage(SingleApplication app)
        {
            comboBoxLanguages.Items.Clear();
            for (short i = 0; i < ApplicationsData.langCodes.Length; i++)
                for (short j = 0; j < app.Grammar.Length; j++)
                {
                    if (app.Grammar[j].wLanguage == ApplicationsData.langCodes[i])
                    {
                        comboBoxLanguages.Items.Add(ApplicationsData.langsNames[i, GUInit.wLanguageIndex]);
                        break;
                    }
                }
            comboBoxLanguages.SelectedIndex = 0;
        }

        /// <summary>
        /// Same fill as grammar, over app.Thesaurus, always selecting the first entry.
        /// </summary>
        public void FillLangsListThesaurusPage(SingleApplication app)
        {
            comboBoxLanguages.Items.Clear();
            for (short i = 0; i < ApplicationsData.langCodes.Length; i++)
                for (short j = 0; j < app.Thesaurus.Length; j++)
                {
                    if (app.Thesaurus[j].wLanguage == ApplicationsData.langCodes[i])
                    {
                        comboBoxLanguages.Items.Add(ApplicationsData.langsNames[i, GUInit.wLanguageIndex]);
                        break;
                    }
                }
                comboBoxLanguages.SelectedIndex = 0;
        }

        /// <summary>
        /// Same fill over app.Hyphenator; a non-zero lidHyphenation preselects that language, as on
        /// the spelling page.
        /// </summary>
        public void FillLangsListHyphenationPage(SingleApplication app)
        {
            comboBoxLanguages.Items.Clear();
            for (short i = 0; i < ApplicationsData.langCodes.Length; i++)
                for (short j = 0; j < app.Hyphenator.Length; j++)
                {
                    if (app.Hyphenator[j].wLanguage == ApplicationsData.langCodes[i])
                    {
                        comboBoxLanguages.Items.Add(ApplicationsData.langsNames[i, GUInit.wLanguageIndex]);
                        break;
                    }
                }

            comboBoxLanguages.SelectedIndex = (app.lidHyphenation == 0 ? 0 : LangEntryIndex(app.lidHyphenation));
        }

        /// <summary>
        /// Fires whenever the language changes, including the programmatic selection done by each
        /// fill method.
        /// </summary>
        private void comboBoxLanguages_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The panel is configured first from the stored options for the new language, then
                // appPage is told the language changed, then the tree icons are refreshed for it.
                switch (treeApplications.SelectedNode.Name)
                {
                    case "spelling":
                        SetupSpelling();
                        break;
                    case "grammar":
                        SetupGrammar();
                        break;
                    case "hyphenation":
                        SetupHyphenation();
                        break;
                    case "thesaurus":
                        SetupThesaurus();
                        break;
                }
                
                appPage.ApplicationLanguageChanged(treeApplications.SelectedNode.Parent.Name, treeApplications.SelectedNode.Name, SelectedLangIndex());
                SetApplicationsAttachedState();
            }
            catch (Exception ex)
            {
                AddToLogFile(ex.ToString());
            }
        }

        public void SetApplicationsAttachedState()
        {
            SingleApplication app = appPage.GetApplication(treeApplications.SelectedNode.Parent.Name);

            short uLang = ApplicationsData.langCodes[SelectedLangIndex()];

            // Each tool node under the application gets the icon for its attached state in the
            // chosen language; both image properties are set so selecting the node does not swap
            // its icon.
            foreach (TreeNode node in treeApplications.SelectedNode.Parent.Nodes)
            {
                node.SelectedImageIndex = node.ImageIndex = app.GetAttachedImageForTool(node.Name, uLang);
            }
        }

        /// <summary>
        /// Grammar has no option panel; only the explanation text changes.
        /// </summary>
        private void SetupGrammar()
        {
            groupSpellingApps.Visible = false;
            groupBoxHyphOptions.Visible = false;
            labelLangExplanation.Text = langExplanations[0, GUInit.wLanguageIndex];
        }

        private void SetupThesaurus()
        {
            groupSpellingApps.Visible = false;
            groupBoxHyphOptions.Visible = false;
            labelLangExplanation.Text = langExplanations[1, GUInit.wLanguageIndex];
        }

        /// <summary>
        /// Shows the hyphenation panel filled from the stored option for the selected language.
        /// </summary>
        private void SetupHyphenation()
        {
            groupSpellingApps.Visible = false;
            groupBoxHyphOptions.Visible = true;
            SingleApplication app = appPage.GetApplication(treeApplications.SelectedNode.Parent.Name);

            // Row 2 is the generic text, row 3 the hyphenation one.
            if (app.lidHyphenation == 0)
                labelLangExplanation.Text = langExplanations[2, GUInit.wLanguageIndex];
            else
                labelLangExplanation.Text = langExplanations[3, GUInit.wLanguageIndex];

            short uLang = ApplicationsData.langCodes[SelectedLangIndex()];
            HyphenationOption curHypOpt = app.GetHyphenationOptionForLanguage(uLang);

            radioHyphMSModule.Enabled = appPage.bMSOfficeInstalled;

            // Action 1 checks the module radio only when bMSOfficeInstalled enabled it; any other
            // action, or 1 without it, falls back to always skip.
            if (curHypOpt.uAction == 1 && radioHyphMSModule.Enabled)
                radioHyphMSModule.Checked = true;
            else
                radioHyphAlwaysSkip.Checked = true;

            // uQuality is 1-based and the combo 0-based: quality 2 selects the second item, and
            // HyphenationActionChanged adds the 1 back.
            comboBoxHyphQuality.SelectedIndex = (int)curHypOpt.uQuality - 1;

            // 0x0409 gives index 0, 0x0809 index 1, and any other value index 2; the change
            // handlers map index 2 back to 0x0c09.
            comboBoxHyphOrigLID.SelectedIndex = (curHypOpt.uOrigLID == 0x0409 ? 0 : (curHypOpt.uOrigLID == 0x0809 ? 1 : 2));
            // Options stay editable unless the tool is detached for this language; clicking the
            // tree checkbox toggles this too.
            groupBoxHyphOptions.Enabled = (curHypOpt.uAttached != (uint)ApplicationsData.AttachedStates.asDETACHED);
        }

        /// <summary>
        /// Each Checked or SelectedIndex assignment here raises SpellActionChanged, which writes
        /// the controls' current state for the selected language, so the state left at the end is
        /// what appPage holds.
        /// </summary>
        private void SetupSpelling()
        {
            groupSpellingApps.Visible = true;
            groupBoxHyphOptions.Visible = false;
            SingleApplication app = appPage.GetApplication(treeApplications.SelectedNode.Parent.Name);

            short uLang = ApplicationsData.langCodes[SelectedLangIndex()];

            SpellingOption curSpOpt = app.GetSpellingOptionForLanguage(uLang);

            // The Russian group appears only when the option asks for strict yo handling; the
            // German group shows the reform choice.
            groupBoxRussianOnly.Visible = (uLang == (short)GUInit.Languages.langRussian && curSpOpt.bStrictYoNeeded);
            groupBoxGermanOnly.Visible = (uLang == (short)GUInit.Languages.langGerman);
            groupSpellingApps.Enabled = (curSpOpt.uAttached != (uint)ApplicationsData.AttachedStates.asDETACHED);
            
            if (uLang == (short)GUInit.Languages.langRussian)
            {
                checkBoxYo.Checked = curSpOpt.bStrictYo;
            }
            if (uLang == (short)GUInit.Languages.langGerman)
            {
                // The reform choice comes from appPage, shared by all applications, not from the
                // per-application option; PostReform is set first and PreReform gets its opposite.
                radioPreReform.Checked = !(radioPostReform.Checked = appPage.bGermanPostReform);
            }

            // All action controls are reset to off; only Russian and Ukrainian enable them again,
            // so for other languages the action group stays disabled with nothing checked.
            radioMSOffice.Enabled = comboBoxOrigLid.Enabled = radioOrfoEnModule.Enabled = radioMarkUnknown.Enabled = radioAlwaysSkip.Enabled = false;
            radioMSOffice.Checked = radioOrfoEnModule.Checked = radioMarkUnknown.Checked = radioAlwaysSkip.Checked = false;

            if (uLang == (short)GUInit.Languages.langRussian || uLang == (short)GUInit.Languages.langUkrainian)
                SetupRussianAndUkrainian(ref app, ref curSpOpt);
                        
            checkBoxLearning.Checked = curSpOpt.uLearning != 0;

            // lid 0 takes the generic text in row 2, otherwise the spelling text in row 4.
            if (app.lidSpelling == 0)
                labelLangExplanation.Text = langExplanations[2, GUInit.wLanguageIndex];
            else
                labelLangExplanation.Text = langExplanations[4, GUInit.wLanguageIndex];

            // For this application entry learning is unchecked and disabled.
            if(app.appExeName == "MSSPELLCHECKINGHOST")
            {
                checkBoxLearning.Checked = checkBoxLearning.Enabled = false;
            }
        }

        private void SetupRussianAndUkrainian(ref SingleApplication app, ref SpellingOption curSpOpt)
        {
            // Same three-way code mapping as the hyphenation combo.
            comboBoxOrigLid.SelectedIndex = (curSpOpt.uOrigLID == 0x0409 ? 0 : (curSpOpt.uOrigLID == 0x0809 ? 1 : 2));

            // The replacement radio is offered only when the version's Original spelling subkey
            // exists under HKLM.
            radioMSOffice.Enabled = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Renrilix\\Orfo\\" + ORFO_VER + "\\Proofing Tools\\Spelling\\1033\\Original") != null;
            radioMarkUnknown.Enabled = radioAlwaysSkip.Enabled = true;
            // Offered only when the lookup for English returns an option whose wLanguage is
            // English.
            radioOrfoEnModule.Enabled = app.GetSpellingOptionForLanguage((short)GUInit.Languages.langEnglish).wLanguage == (short)GUInit.Languages.langEnglish;

            // An action matching none of these cases leaves every radio unchecked. The replace
            // case also enables the source-language combo.
            switch (curSpOpt.uAction)
            {
                case (uint)ApplicationsData.Actions.actALWAYSSKIP:
                    radioAlwaysSkip.Checked = true;
                    break;
                case (uint)ApplicationsData.Actions.actMARKUNKNOWN:
                    radioMarkUnknown.Checked = true;
                    break;
                case (uint)ApplicationsData.Actions.actREPLACE:
                    radioMSOffice.Checked = comboBoxOrigLid.Enabled = true;
                    break;
                case (uint)ApplicationsData.Actions.actDEFAULT:
                    radioOrfoEnModule.Checked = true;
                    break;
            }

            // Without bMSOfficeInstalled the replace choice is cleared and its combo disabled,
            // whatever was stored.
            if (!appPage.bMSOfficeInstalled)
                radioMSOffice.Checked = comboBoxOrigLid.Enabled = false;
        }

        /// <summary>
        /// Owner-drawn items: a 16×16 icon inset 2 px (book for item 0, paper otherwise), with the
        /// text starting 22 px in so it clears the icon.
        /// </summary>
        private void comboBoxHyphQuality_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index -1 arrives when there is no item to draw; nothing is drawn then.
            if (e.Index >= 0)
            {
                e.DrawBackground();
                e.Graphics.DrawImage((e.Index == 0 ? bookQuality : paperQuality),
                    e.Bounds.X + 2, e.Bounds.Y + 2, 16, 16);
                // White on the highlight, black otherwise; a disabled box draws gray regardless.
                Brush brush = e.State.HasFlag(DrawItemState.Selected) ? Brushes.White : Brushes.Black;
                if (!comboBoxHyphQuality.Enabled)
                    brush = Brushes.Gray;
                e.Graphics.DrawString(comboBoxHyphQuality.Items[e.Index].ToString(),
                    comboBoxHyphQuality.Font, brush,
                new RectangleF(e.Bounds.X + 22, e.Bounds.Y + 2, e.Bounds.Width, e.Bounds.Height));
                e.DrawFocusRectangle();
            }  
        }

        /// <summary>
        /// Treats a tool node's image as a checkbox.
        /// </summary>
        private void treeApplications_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Offset from the label's left edge; values from -17 to -1 fall on the image drawn
            // just left of the label.
            int mouseX = e.X - e.Node.Bounds.Location.X;

            if (e.Node.Parent != null && (mouseX < 0) && mouseX > -18)
            {
                // Image 0 (checked) and image 2 (unchecked) swap; image 1 (checked, disabled) and
                // other indices stay as they are.
                if (e.Node.ImageIndex == 0)
                {
                    e.Node.ImageIndex = 2;
                    e.Node.SelectedImageIndex = 2;
                }
                else
                    if (e.Node.ImageIndex == 2)
                    {
                        e.Node.ImageIndex = 0;
                        e.Node.SelectedImageIndex = 0;
                    }
                // Anything other than image 1 is reported, with attached meaning image 0, for the
                // language chosen in the combo. Only spelling and hyphenation also toggle their
                // option panel.
                if (e.Node.ImageIndex != 1)
                {
                    if (e.Node.Name == "spelling")
                    {
                        appPage.ApplicationSpellingAttachmentChanged(e.Node.Parent.Name, SelectedLangIndex(), e.Node.ImageIndex == 0);
                        groupSpellingApps.Enabled = e.Node.ImageIndex < 2;
                    }
                    if (e.Node.Name == "hyphenation")
                    {
                        appPage.ApplicationHyphenationAttachmentChanged(e.Node.Parent.Name, SelectedLangIndex(), e.Node.ImageIndex == 0);
                        groupBoxHyphOptions.Enabled = e.Node.ImageIndex < 2;
                    }
                    if (e.Node.Name == "grammar")
                    {
                        appPage.ApplicationGrammarSettingsChanged(e.Node.Parent.Name, SelectedLangIndex(),
                            e.Node.ImageIndex == 0);
                    }
                    if (e.Node.Name == "thesaurus")
                    {
                        appPage.ApplicationThesaurusSettingsChanged(e.Node.Parent.Name, SelectedLangIndex(),
                            e.Node.ImageIndex == 0);
                    }
                }
            }
        }

        /// <summary>
        /// Wired to the spelling controls, which raise plain EventArgs, so the node normally comes
        /// from the tree selection; only a caller passing TreeNodeMouseClickEventArgs for a
        /// spelling node supplies it directly.
        /// </summary>
        private void SpellActionChanged(object sender, EventArgs e)
        {
            TreeNode node;
            if(e.GetType() == typeof(TreeNodeMouseClickEventArgs) && ((TreeNodeMouseClickEventArgs)e).Node.Name == "spelling")
                node = ((TreeNodeMouseClickEventArgs)e).Node; 
            else 
                node = treeApplications.SelectedNode;

            if (node.Name == "spelling")
            {
                comboBoxOrigLid.Enabled = radioMSOffice.Checked;
                // Action is 1 for radioMarkUnknown, 2 for radioMSOffice, 3 for radioOrfoEnModule,
                // and 0 when only radioAlwaysSkip or nothing is checked; for example
                // radioOrfoEnModule alone gives 0 + 0 + 3 = 3.
                uint uAction = Convert.ToUInt32(radioMarkUnknown.Checked) + Convert.ToUInt32(radioMSOffice.Checked) * 2
                    + Convert.ToUInt32(radioOrfoEnModule.Checked) * 3;
                // Inverse of the mapping in SetupRussianAndUkrainian: index 0, 1 and anything else
                // give 0x0409, 0x0809 and 0x0c09.
                uint uOrigLid = (uint)(comboBoxOrigLid.SelectedIndex == 0 ? 0x0409 : (comboBoxOrigLid.SelectedIndex == 1 ? 0x0809 : 0x0c09));

                appPage.ApplicationSpellingSettingsChanged(node.Parent.Name, SelectedLangIndex(), 
                    uOrigLid, checkBoxLearning.Checked, uAction,
                    checkBoxYo.Checked);
            }
        }

        /// <summary>
        /// Same pattern as SpellActionChanged, for the hyphenation controls.
        /// </summary>
        private void HyphenationActionChanged(object sender, EventArgs e)
        {
            TreeNode node;
            if (e.GetType() == typeof(TreeNodeMouseClickEventArgs) && ((TreeNodeMouseClickEventArgs)e).Node.Name == "hyphenation")
                node = ((TreeNodeMouseClickEventArgs)e).Node;
            else
                node = treeApplications.SelectedNode;

            if (node.Name == "hyphenation")
            {
                comboBoxHyphOrigLID.Enabled = radioHyphMSModule.Checked;
                // 1 when the module radio is checked, 0 for always skip.
                uint uAction = Convert.ToUInt32(radioHyphMSModule.Checked);
                uint uOrigLid = (uint)(comboBoxHyphOrigLID.SelectedIndex == 0 ? 0x0409 : (comboBoxHyphOrigLID.SelectedIndex == 1 ? 0x0809 : 0x0c09));

                // Quality goes back 1-based: the second item, index 1, is stored as 2.
                appPage.ApplicationHyphenationSettingsChanged(node.Parent.Name, SelectedLangIndex(),
                    uOrigLid, uAction, (uint)comboBoxHyphQuality.SelectedIndex + 1);
            }
        }
        #endregion

        #region DictionaryTree
        /// <summary>
        /// Any selection, root or child, makes the user-dictionary button usable.
        /// </summary>
        private void treeViewDictionaries_AfterSelect(object sender, TreeViewEventArgs e)
        {
            buttonUserDictionaries.Enabled = true;
        }

        private void buttonUserDictionaries_Click(object sender, EventArgs e)
        {
            // userlib.dll is loaded from the executable's folder.
            string userlibPath = Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar)) + "\\userlib.dll";
            IntPtr moduleHandle = DictionariesData.LoadLibrary(userlibPath);

            short lang = 0;

            // A root node's Name is its numeric language code, and a dictionary node uses its
            // parent's. With nothing selected the code stays 0.
            if (treeViewDictionaries.SelectedNode != null)
            {
                if (treeViewDictionaries.SelectedNode.Parent == null)
                    lang = Convert.ToInt16(treeViewDictionaries.SelectedNode.Name);
                else
                    lang = Convert.ToInt16(treeViewDictionaries.SelectedNode.Parent.Name);
            }

            DictionariesData.UserDict(moduleHandle, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, lang, 0x0419, IntPtr.Zero);

            // Freed right after the call, so the library is loaded only while UserDict runs.
            DictionariesData.FreeLibrary(moduleHandle);
        }

        private void treeViewDictionaries_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            int mouseX = e.X - e.Node.Bounds.Location.X;

            // Dictionary nodes toggle like the application tree and report to dicPage by
            // dictionary name and the parent's language code; image 1 is left unchanged and not
            // reported.
            if(e.Node.Parent != null)
            {
                if ((mouseX < 0) && mouseX > -18)
                {
                    if (e.Node.ImageIndex == 0)
                    {
                        e.Node.ImageIndex = 2;
                        e.Node.SelectedImageIndex = 2;
                    }
                    else
                        if (e.Node.ImageIndex == 2)
                        {
                            e.Node.ImageIndex = 0;
                            e.Node.SelectedImageIndex = 0;
                        }

                    if (e.Node.ImageIndex != 1)
                    {
                        dicPage.SetActiveDictionary(e.Node.Name, Convert.ToInt16(e.Node.Parent.Name), e.Node.ImageIndex == 0);
                    }
                }
            }
            else if ((mouseX < 0) && mouseX > -18)
            {
                // On a root the image acts as the expander, since ShowPlusMinus is off.
                if (e.Node.IsExpanded)
                    e.Node.Collapse();
                else
                    e.Node.Expand();
            }
        }

        /// <summary>
        /// Wired to both AfterExpand and AfterCollapse, so a root's image follows its state: 4
        /// (minus) when expanded, 3 (plus) when collapsed.
        /// </summary>
        private void treeViewDictionaries_AfterExpand(object sender, TreeViewEventArgs e)
        {
            e.Node.ImageIndex = (e.Node.IsExpanded ? 4 : 3);
            e.Node.SelectedImageIndex = (e.Node.IsExpanded ? 4 : 3);
        }

        private void button4_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofile = new OpenFileDialog();
                ofile.CheckFileExists = true;
                ofile.Filter = "ORFO-inf files (*.inf)|*.inf";

                if (ofile.ShowDialog() == DialogResult.OK)
                {
                    string filename = ofile.FileName;

                    if (File.Exists(filename))
                    {
                        // The chosen .inf only locates the folder; every *.lex file in that folder
                        // is passed to AddDictionaries.
                        string dirname = filename.Substring(0, filename.LastIndexOf(Path.DirectorySeparatorChar));
                        DirectoryInfo di = new DirectoryInfo(dirname);

                        FileInfo[] afiles = di.GetFiles("*.lex");
                        if (afiles == null || afiles.Length == 0)
                        {
                            MessageBox.Show("No dictionaries found", Text);
                            return;
                        }

                        // The result packs two counts, low 16 bits imported and high 16 bits
                        // failed; for example 0x00020005 logs 5 imported and 2 failed. Only the
                        // log file receives this summary.
                        int ret = dicPage.AddDictionaries(filename, dirname, afiles);
                        AddToLogFile("Successfully imported: " + (ret & 0xffff).ToString() + " dictionary(s).\n" 
                            + ((ret >> 16) > 0 ? "Failed to import: " + (ret >> 16).ToString() + " dictionary(s)." : ""));
                        // The tree is rebuilt from dicPage and fully expanded to show the new
                        // entries.
                        dicPage.DisplayDictionaries(this);
                        treeViewDictionaries.ExpandAll();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Internal Error!", Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                AddToLogFile(ex.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Launches the updater executable from the program's folder; a failure to start is logged.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(Application.ExecutablePath.Substring(0, 
                    Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar)) + "\\OrfoUpdate.exe");
            }
            catch (Exception ex)
            {
                AddToLogFile(ex.ToString());
            }
        }
        /// <summary>
        /// Also the form's CancelButton, so Escape closes the same way without saving.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // The reform choice is copied into appPage before any save call runs, and
                // UpdateSuppDictionaries receives appPage before either page writes to the
                // registry.
                appPage.bGermanPostReform = radioPostReform.Checked;
                dicPage.UpdateSuppDictionaries(appPage);
                appPage.SaveAllToRegistry(checkBoxToolBarMS.Checked, (int)intelYoPercent.Value);
                appPage.UpdateReformFiles();
                dicPage.SaveDataToRegistry();
                guinit.SaveDataToRegistry();
                // Running spell-checking host processes are ended after saving; the form closes
                // only if every step succeeded, and an exception keeps it open after the error
                // message.
                StopMSSpeller();
                
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Internal Error!", Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                AddToLogFile(ex.ToString());
            }
        }

        private void StopMSSpeller()
        {
            try
            {
                // Acts only when the host's product subkey exists under the current version; each
                // matching process is killed, and errors are logged.
                if (Registry.LocalMachine.OpenSubKey("SOFTWARE\\Renrilix\\Orfo\\" + ORFO_VER +
                    "\\Products\\MSSPELLCHECKINGHOST") != null)
                {
                    Process[] ps;
                    if ((ps = Process.GetProcessesByName("MSSPELLCHECKINGHOST")) != null)
                        foreach (Process p in ps)
                        {
                            p.Kill();
                        }
                }
            }
            catch (Exception ex)
            {
                AddToLogFile(ex.ToString());
            }
        }

        private void OrfoSetupForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so F1 reaches here from any control; the help file in the
            // program's folder opens through its shell association.
            if (e.KeyCode == Keys.F1)
            {
                string strHlpFileName = Application.ExecutablePath.Substring(0,
                    Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar)) + "\\Manual.chm";
                Process.Start(strHlpFileName);
            }
        }

        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            // Handles the session-end pair itself; every other message goes to the default
            // procedure.
            switch (m.Msg)
            {
                case WM_QUERYENDSESSION:
                    // Registers for restart with an empty command line and answers 1 to let the
                    // session end.
                    RegisterApplicationRestart("", 0);
                    m.Result = (System.IntPtr)1;
                    break;
                case WM_ENDSESSION:
                    // Exits the message loops; settings still held in appPage and dicPage are not
                    // written.
                    Application.Exit();
                    m.Result = System.IntPtr.Zero;
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }
    }
}
