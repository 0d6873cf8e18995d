/*
 * Loads the list of installed host programs from the Products registry tree for the version in
 * OrfoSetupForm.ORFO_VER and keeps it in memory as an array of SingleApplication entries. It shows
 * that list in the form's tree and writes edits back to the same keys. ParseINIFile must run
 * first: it stores the image list, and for each product/version subkey that has Name and Path
 * values it extracts an icon and reads the spelling, grammar, thesaurus and hyphenation options
 * into a new entry. The form then calls the Application...Changed methods with an "exe+version"
 * code and an index into langCodes, and SaveAllToRegistry writes every entry back. Helpers also
 * read the toolbar and Yo settings and swap German lexicon files in the program folder.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using OrfoSetup2.Properties;

namespace OrfoSetup2
{
    class ApplicationsData
    {
        /// <summary>
        /// Set by ParseINIFile and appended to by AddIconToImgList and AddMsSpellingCheck, so each
        /// entry's iconNumber is an index into this list. It must be set before any product is
        /// processed.
        /// </summary>
        ImageList imgListAppIcons;

        /// <summary>
        /// Windows LCIDs for the selectable languages, in the same row order as langsNames: 1049
        /// Russian, 1058 Ukrainian, 1033 English US, 2057 English UK, 3081 English Australia, 1036
        /// French, 1031 German, 1040 Italian, 2070 Portuguese Portugal, 1046 Portuguese Brazil,
        /// 1034 Spanish. The langIndex passed to the change methods indexes this array.
        /// </summary>
        public static short[] langCodes = new short[]{
            1049,1058,1033,2057,3081,1036,1031,1040,2070,1046,1034
        };
        /// <summary>
        /// Display names per language: row i matches langCodes[i], and the three columns hold the
        /// English, Russian and German name of that language.
        /// </summary>
        public static string[,] langsNames = new string[11, 3] {{"Russian","Русский","Russisch"},
        {"Ukrainian","Украинский","Ukrainisch"},
        {"English (US)","Английский (США)","Englisch (US)"}, {"English (GB)","Английский (Великобритания)","Englisch (UK)"},
        {"English (Australia)","Английский (Австралия)","Englisch (Australien)"},
        {"French","Французский","Französisch"},{"German","Немецкий","Deutsch"},{"Italian","Итальянский","Italienisch"},
        {"Portuguese (Portugal)","Португальский (Португалия)","Portugiesisch (Portugal)"},{"Portuguese (Brazil)","Португальский (Бразилия)","Portugiesisch (Brasilien)"},{"Spanish","Испанский","Spanisch"}
        };

        /// <summary>
        /// Captions for the four tool nodes in DisplayApplications, indexed as [tool,
        /// GUInit.wLanguageIndex]. The tool index 0..3 is spelling, grammar, hyphenation,
        /// thesaurus, and the column picks the English, Russian or German caption.
        /// </summary>
        public static string[,] nodeNames = new string[4, 3] { { "Spelling", "Орфография", "Rechtschreibprüfung" }, { "Grammar", "Грамматика", "Grammatikprüfung" }, { "Hyphenation", "Расстановка переносов", "Silbentrennung" }, { "Thesaurus", "Тезаурус", "Thesaurus" } };

        [System.Runtime.InteropServices.DllImport("orfo_stp_6.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern uint AttachMS2013ProofingTool(long lTool, long lLang);

        [System.Runtime.InteropServices.DllImport("orfo_stp_6.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern uint DetachMS2013ProofingTool(long lTool, long lLang);

        public SingleApplication[] OrfoApplications;

        /// <summary>
        /// AddIconToImgList uses this user32 call to request one 16x16 icon at index 0 of a file,
        /// and receives its handle in phicon.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern UInt32 PrivateExtractIcons(string lpszFile,
                                                int nIconIndex,
                                                int cxIcon, int cyIcon,
                                                ref IntPtr phicon,
                                                ref UInt32 piconid,
                                                UInt32 nIcons, UInt32 flags);
        /// <summary>
        /// Becomes true once any processed product name contains "Microsoft". ProcessTool ORs into
        /// it, so it never returns to false within one object.
        /// </summary>
        public bool bMSOfficeInstalled;
        public bool bGermanPostReform;
        /// <summary>
        /// The German lexicon variant is decided once, at construction, and UpdateReformFiles later
        /// acts on that stored result.
        /// </summary>
        public ApplicationsData()
        {
            bGermanPostReform = IsGermanPostReform();
        }

        /// <summary>
        /// Reads the Products registry tree, not a file, and fills OrfoApplications. The tree has
        /// two levels, Products\&lt;exe&gt;\&lt;version&gt;, and each version key needs Name and
        /// Path values; Path names the file whose icon is taken. Throws if the Products key itself
        /// is missing. After the loop the spell-check host entry is added and the array is sorted,
        /// so display order comes from SingleApplication's ordering rather than from registry
        /// order.
        /// </summary>
        public void ParseINIFile(ImageList imgList)
        {
            // вытягиваем информацию из реестра
            bool bParseFailure = false;
            // Stored before any ProcessTool call, because AddIconToImgList appends to this list.
            imgListAppIcons = imgList;
            RegistryKey keyAppDir = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Renrilix\Orfo\" + OrfoSetupForm.ORFO_VER + @"\Products");
            OrfoSetupForm.trace("Orfo ver: " + OrfoSetupForm.ORFO_VER);
            if (keyAppDir == null)
            {
                OrfoSetupForm.trace("keyProducts is null");
                throw new Exception("INI parsing error!");
            }
            string[] sFolders = keyAppDir.GetSubKeyNames();
            OrfoSetupForm.trace("Key products:" + sFolders);
            foreach (string sFolder in sFolders)
            {
                // sFolder becomes the entry's appExeName and sSubFolder its appVersion, so later
                // code can rebuild key paths from those two values.
                RegistryKey keyProduct = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Renrilix\Orfo\" + OrfoSetupForm.ORFO_VER + @"\Products\" + sFolder);
                string[] sSubFolders = keyProduct.GetSubKeyNames();
                foreach (string sSubFolder in sSubFolders)
                {
                    RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Renrilix\Orfo\" + OrfoSetupForm.ORFO_VER + @"\Products\" + sFolder + @"\" + sSubFolder);
                    object appName = key.GetValue("Name");
                    object appPath = key.GetValue("Path");
                    // A version key missing either value is logged and skipped, and no entry is
                    // created for it.
                    if ((appName != null) && (appPath != null))
                    {
                        // ищем иконку и добавляем в имейдж-лист, создаём орфо-приложение и добавляем в список
                        ProcessTool(appName.ToString(), appPath.ToString(), sFolder, sSubFolder);
                    }
                    else
                    {
                        OrfoSetupForm.trace("Error get name and path!!!");
                    }
                    key.Close();
                }
                keyProduct.Close();
            }
            keyAppDir.Close();
            if (bParseFailure)
            {
                throw new Exception("INI parsing error!");
            }
            else
            {
                //Строка с именем: "MSSPELLCHECKINGHOST"
                //Строка с названием: "MS Spelling Checking Host"
                AddMsSpellingCheck(imgList.Images[4]);

                Array.Sort(OrfoApplications);

            }
        }

        /// <summary>
        /// Adds one entry for the MSSPELLCHECKINGHOST product, using the first subkey name under
        /// that key as its version. Any exception is swallowed and leaves the list as it was; for
        /// example, when the key has no subkeys, indexing [0] throws.
        /// </summary>
        void AddMsSpellingCheck(Image win8Img)
        {
           try
           {
               RegistryKey msSpellingCheckInKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Renrilix\Orfo\" + OrfoSetupForm.ORFO_VER + @"\Products\MSSPELLCHECKINGHOST");

               if (msSpellingCheckInKey != null)
               {
                   string msSpellingCheckVersion = msSpellingCheckInKey.GetSubKeyNames()[0];

                   if (msSpellingCheckVersion.Length > 0)
                   {
                       // The image is appended again so the entry gets its own index, Count - 1,
                       // in the same way as icons added by AddIconToImgList.
                       imgListAppIcons.Images.Add(win8Img);
                       AddApplicationToList("Windows Spell Checker", "MSSPELLCHECKINGHOST", msSpellingCheckVersion, imgListAppIcons.Images.Count - 1, false);
                   }
               }
            }
            catch(Exception exp)
            {
            }
        }

        /// <summary>
        /// Ввывод информации об установленных приложениях OrfoWin на форму формы
        /// </summary>
        /// <param name="form"></param>
        public void DisplayApplications(OrfoSetupForm form)
        {
            // The tree is rebuilt from scratch on each call. Each product node's key is
            // "exe+version", the same code that GetApplication and GetApplicationNumber split on
            // '+'.
            form.treeApplications.Nodes.Clear();
            foreach (SingleApplication app in OrfoApplications)
            {
                TreeNode node = form.treeApplications.Nodes.Add(app.appExeName + "+" + app.appVersion,
                    app.appUserName,
                    app.iconNumber, app.iconNumber);
                if (app.Spelling != null)
                {
                    // Image choice for a tool node: 1 for an entry flagged isOrfo; otherwise 0
                    // when attached and 2 when detached. Spelling and hyphenation use the option
                    // for the program-wide language (lidSpelling, lidHyphenation), while grammar
                    // and thesaurus look only at their first entry.
                    int intIndex = app.GetSpellingOptionForLanguage(app.lidSpelling).uAttached > 0 ? 0 : 2;
                    node.Nodes.Add("spelling", nodeNames[0, GUInit.wLanguageIndex], app.isOrfo ? 1 : intIndex, app.isOrfo ? 1 : intIndex);
                }
                if (app.Grammar != null)
                {
                    int intIndex = app.Grammar[0].uAttached > 0 ? 0 : 2;
                    node.Nodes.Add("grammar", nodeNames[1, GUInit.wLanguageIndex], app.isOrfo ? 1 : intIndex, app.isOrfo ? 1 : intIndex);
                }
                if (app.Hyphenator != null)
                {
                    int intIndex = app.GetHyphenationOptionForLanguage(app.lidHyphenation).uAttached > 0 ? 0 : 2;
                    node.Nodes.Add("hyphenation", nodeNames[2, GUInit.wLanguageIndex], app.isOrfo ? 1 : intIndex, app.isOrfo ? 1 : intIndex);
                }
                if (app.Thesaurus != null)
                {
                    int intIndex = app.Thesaurus[0].uAttached > 0 ? 0 : 2;
                    node.Nodes.Add("thesaurus", nodeNames[3, GUInit.wLanguageIndex], app.isOrfo ? 1 : intIndex, app.isOrfo ? 1 : intIndex);
                }
            }
        }

        /// <summary>
        /// Writes each entry's options under Products\&lt;exe&gt;\&lt;version&gt; using the full
        /// hive path form, since Registry.SetValue creates keys that don't exist yet. The toolbar
        /// and IntelYo values written inside the loop don't depend on the product being saved.
        /// </summary>
        public void SaveAllToRegistry(bool bToolBarattached, int intelYoPercent)
        {
            string keyPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\Renrilix\Orfo\" + OrfoSetupForm.ORFO_VER + @"\Products\";
            foreach (SingleApplication app in OrfoApplications)
            {
                string keyPathCurrent = keyPath + app.appExeName + @"\" + app.appVersion;
                SaveSpellingOptions(app, keyPathCurrent);
                SaveHyphenationOptions(app, keyPathCurrent);
                SaveGrammarAndThesaurusOptions(app, keyPathCurrent);
                SaveMSWordToolBarOptions(bToolBarattached, intelYoPercent);
            }
        }

        /// <summary>
        /// Writes the same 0 or 1 (Convert.ToUInt32 of the bool) as "Attached" under nine toolbar
        /// command keys, then writes the percent under IntelYo, all as DWORDs. IsToolBarAttached
        /// reads one of these keys back.
        /// </summary>
        void SaveMSWordToolBarOptions(bool bToolBarattached, int intelYoPercent)
        {
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Renrilix\Orfo Wll\Annotation", "Attached", Convert.ToUInt32(bToolBarattached), RegistryValueKind.DWord);
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Renrilix\Orfo Wll\Find", "Attached", Convert.ToUInt32(bToolBarattached), RegistryValueKind.DWord);
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Renrilix\Orfo Wll\Help", "Attached", Convert.ToUInt32(bToolBarattached), RegistryValueKind.DWord);
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Renrilix\Orfo Wll\Heritage", "Attached", Convert.ToUInt32(bToolBarattached), RegistryValueKind.DWord);
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Renrilix\Orfo Wll\HyphAll", "Attached", Convert.ToUInt32(bToolBarattached), RegistryValueKind.DWord);
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Renrilix\Orfo Wll\Manual", "Attached", Convert.ToUInt32(bToolBarattached), RegistryValueKind.DWord);
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Renrilix\Orfo Wll\Paradigm", "Attached", Convert.ToUInt32(bToolBarattached), RegistryValueKind.DWord);
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Renrilix\Orfo Wll\Setup", "Attached", Convert.ToUInt32(bToolBarattached), RegistryValueKind.DWord);
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Renrilix\Orfo Wll\Tutorial", "Attached", Convert.ToUInt32(bToolBarattached), RegistryValueKind.DWord);
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Renrilix\Orfo Wll\IntelYo", "Percent", intelYoPercent, RegistryValueKind.DWord);
        }

        /// <summary>
        /// Each option writes itself under the product/version key passed here. A tool array that
        /// is null after loading writes nothing.
        /// </summary>
        void SaveGrammarAndThesaurusOptions(SingleApplication app, string keyPathCurrent)
        {
            if (app.Grammar != null)
            {
                foreach (GrammarOption grammarOption in app.Grammar)
                {
                    grammarOption.SaveOptions(keyPathCurrent);
                }
            }
            if (app.Thesaurus != null)
            {
                foreach (ThesaurusOption thesaurusOption in app.Thesaurus)
                {
                    thesaurusOption.SaveOptions(keyPathCurrent);
                }
            }
        }

        /// <summary>
        /// Activates one German lexicon variant by copying every spde*_new.lex file (post-reform)
        /// or every spde*_old.lex file in the program folder over the same name without the suffix,
        /// overwriting it. Example: with bGermanPostReform true, spdenorm_new.lex is copied to
        /// spdenorm.lex.
        /// </summary>
        public void UpdateReformFiles()
        {
            // Keeps the path up to and including the last separator, so file names can be appended
            // directly.
            string path = Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            DirectoryInfo orfoDir = new DirectoryInfo(path);
            FileInfo[] files = orfoDir.GetFiles(bGermanPostReform ? "spde*_new.lex" : "spde*_old.lex");
            foreach (FileInfo f in files)
            {
                string newFile = f.FullName.Replace(bGermanPostReform ? "_new.lex" : "_old.lex", ".lex");
                File.Copy(f.FullName, newFile, true);
            }
        }

        /// <summary>
        /// Orfo editor and orfstdsp keep hyphenation under "Hyphenate", and other products keep it
        /// under "Hyphenation". Reading and saving both take the name from here.
        /// </summary>
        static string HyphenationKeyName(string appExeName)
        {
            // ToLower makes the match ignore case, so any casing of the two names gets \Hyphenate.
            // The leading backslash lets callers append the result straight to a key path.
            return (appExeName.ToLower() == "orfoeditor" || appExeName.ToLower() == "orfstdsp") ? @"\Hyphenate" : @"\Hyphenation";
        }

        void SaveHyphenationOptions(SingleApplication app, string keyPathCurrent)
        {
            if (app.Hyphenator != null)
            {
                // Unlike spelling and grammar, hyphenation options receive the tool key itself,
                // plus a trailing separator, as their base path.
                string keyPath = keyPathCurrent + HyphenationKeyName(app.appExeName);
                // A zero LID means the product has no program-wide hyphenation language, so no
                // value is written; ApplicationLanguageChanged keeps such a value at zero.
                if (app.lidHyphenation != 0)
                {
                    Registry.SetValue(keyPath, "LID", app.lidHyphenation, RegistryValueKind.DWord);
                }
                foreach (HyphenationOption hOption in app.Hyphenator)
                {
                    hOption.SaveOptions(keyPath + @"\");
                }
            }
        }

        void SaveSpellingOptions(SingleApplication app, string keyPathCurrent)
        {
            if (app.Spelling != null)
            {
                // LID follows the same rule as hyphenation and is written only when non-zero,
                // under the Spelling subkey. Each option receives the product/version key as its
                // base.
                if (app.lidSpelling != 0)
                {
                    Registry.SetValue(keyPathCurrent + @"\Spelling", "LID", app.lidSpelling, RegistryValueKind.DWord);
                }
                foreach (SpellingOption spellOption in app.Spelling)
                {
                    spellOption.SaveOptions(keyPathCurrent);
                }
            }
        }

        /// <summary>
        /// Процедура изменяет общий для програмы язык для средств Орфографии и Расстановки Переносов
        /// </summary>
        /// <param name="appFullName"></param>
        /// <param name="appTool"></param>
        /// <param name="langIndex"></param>
        public void ApplicationLanguageChanged(string appFullName, string appTool, int langIndex)
        {
            // A zero language stays zero, so products without a common language never gain one;
            // otherwise the LCID at langIndex replaces it. Example: lidSpelling 1049 with
            // langIndex 6 gives 1031, while lidSpelling 0 stays 0. Tool names other than
            // "spelling" and "hyphenation" change nothing. The code must name a loaded entry,
            // because the result of GetApplicationNumber is used directly as an index.
            int nApp = GetApplicationNumber(appFullName);
            switch (appTool)
            {
                case "spelling":
                    OrfoApplications[nApp].lidSpelling = (short)(OrfoApplications[nApp].lidSpelling != 0 ? langCodes[langIndex] : 0);
                    break;
                case "hyphenation":
                    OrfoApplications[nApp].lidHyphenation = (short)(OrfoApplications[nApp].lidHyphenation != 0 ? langCodes[langIndex] : 0);
                    break;
            }
        }

        /// <summary>
        /// langIndex is turned into an LCID and learning into 1 or 0, then
        /// SingleApplication.SetSpellingOptionForLanguage updates the option for that language.
        /// </summary>
        public void ApplicationSpellingSettingsChanged(string appFullName, int langIndex, UInt32 lidOrig, bool learning, UInt32 action, bool RuStrictYO)
        {
            SingleApplication app = OrfoApplications[GetApplicationNumber(appFullName)];
            app.SetSpellingOptionForLanguage(langCodes[langIndex], action, Convert.ToUInt32(learning), lidOrig, RuStrictYO);
        }

        public void ApplicationHyphenationSettingsChanged(string appFullName, int langIndex, UInt32 lidOrig, UInt32 action, UInt32 quality)
        {
            SingleApplication app = OrfoApplications[GetApplicationNumber(appFullName)];
            app.SetHyphenationOptionForLanguage(langCodes[langIndex], action, lidOrig, quality);
        }

        /// <summary>
        /// attached is passed as 1 or 0 to the option for the LCID at langIndex.
        /// </summary>
        public void ApplicationSpellingAttachmentChanged(string appFullName, int langIndex, bool attached)
        {
            SingleApplication app = OrfoApplications[GetApplicationNumber(appFullName)];
            app.SetSpellingAttachmentForLanguage(langCodes[langIndex], Convert.ToUInt32(attached));
        }

        public void ApplicationHyphenationAttachmentChanged(string appFullName, int langIndex, bool attached)
        {
            SingleApplication app = OrfoApplications[GetApplicationNumber(appFullName)];
            app.SetHyphenationAttachmentForLanguage(langCodes[langIndex], Convert.ToUInt32(attached));
        }

        /// <summary>
        /// Only the first grammar entry's flag changes, and DisplayApplications reads that same
        /// entry for the node image.
        /// </summary>
        public void ApplicationGrammarSettingsChanged(string appFullName, int langIndex, bool attached)
        {
            SingleApplication app = OrfoApplications[GetApplicationNumber(appFullName)];
            app.Grammar[0].uAttached = Convert.ToUInt32(attached);
        }

        /// <summary>
        /// Same pattern as grammar: the first thesaurus entry holds the flag.
        /// </summary>
        public void ApplicationThesaurusSettingsChanged(string appFullName, int langIndex, bool attached)
        {
            SingleApplication app = OrfoApplications[GetApplicationNumber(appFullName)];
            app.Thesaurus[0].uAttached = Convert.ToUInt32(attached);
        }

        public bool IsToolBarAttached()
        {
            // The toolbar state is read from the Paradigm key alone. SaveMSWordToolBarOptions
            // writes the same flag to all nine keys, so any one of them would show it.
            return (Convert.ToInt32(Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Renrilix\Orfo Wll\Paradigm", "Attached", 0)) != 0);
        }

        /// <summary>
        /// Returns whether IntelYo has a non-zero "Attached" value, and gives back its "Percent"
        /// value clamped to 10..100, with 100 when the value is absent. Example: a stored 5 gives
        /// 10, 150 gives 100 and 60 stays 60.
        /// </summary>
        public bool IsYoIntellectual(out int percent)
        {
            bool result = (Convert.ToInt32(Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Renrilix\Orfo Wll\IntelYo", "Attached", 0)) != 0);
            percent = Convert.ToInt32(Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Renrilix\Orfo Wll\IntelYo", "Percent", 100));
            if (percent < 10) percent = 10;
            if (percent > 100) percent = 100;
            return result;
        }

        /// <summary>
        /// The toolbar counts as present when either add-in DLL is in the program folder.
        /// </summary>
        public bool IsToolBarExist()
        {
            string path = Application.ExecutablePath.Substring(0, (Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar) + 1));
            return (File.Exists(path + "orfoaddin.dll") || File.Exists(path + "orfoaddin2012.dll"));
        }

        /// <summary>
        /// Splits the code at the first '+' into exe name and version and returns the matching
        /// entry, or a default-constructed SingleApplication when none matches. A code without '+'
        /// makes Substring throw.
        /// </summary>
        public SingleApplication GetApplication(string appCode)
        {
            SingleApplication sa = new SingleApplication();
            string name = appCode.Substring(0, appCode.IndexOf('+'));
            string ver = appCode.Substring(appCode.IndexOf('+') + 1);
            foreach (SingleApplication app in OrfoApplications)
            {
                if ((app.appExeName == name) && (app.appVersion == ver))
                {
                    sa = app;
                    break;
                }
            }
            return sa;
        }
        /// <summary>
        /// Uses the same split as GetApplication but returns the array index, or -1 when nothing
        /// matches. The Application...Changed methods index OrfoApplications with this result.
        /// </summary>
        public int GetApplicationNumber(string appCode)
        {
            int n = -1;
            string name = appCode.Substring(0, appCode.IndexOf('+'));
            string ver = appCode.Substring(appCode.IndexOf('+') + 1);
            for (int i = 0; i < OrfoApplications.Length; ++i)
            {
                if ((OrfoApplications[i].appExeName == name) && (OrfoApplications[i].appVersion == ver))
                {
                    n = i;
                    break;
                }
            }
            return n;
        }

        /// <summary>
        /// Adds one product found in the registry. A failure in icon extraction or in loading the
        /// entry is logged and the product is left out, so one bad key doesn't stop the scan. An
        /// exe name of ORFOEDITOR, in any casing, sets isOrfo, which DisplayApplications shows with
        /// image 1.
        /// </summary>
        public void ProcessTool(string sName, string sPath, string sProductExe, string sProductVer)
        {
            try
            {
                int nIconNumber = AddIconToImgList(sPath);
                OrfoSetupForm.trace("nIconNumber " + nIconNumber);
                // Set before the icon check, so a product counts toward the flag even if it isn't
                // added.
                bMSOfficeInstalled = bMSOfficeInstalled || sName.Contains("Microsoft");
                if (nIconNumber >= 0) // отрицательное если иконка не найдена
                {
                    AddApplicationToList(sName, sProductExe, sProductVer, nIconNumber, sProductExe.ToUpper() == "ORFOEDITOR");
                }
            }
            catch (Exception exc)
            {
                OrfoSetupForm.AddToLogFile(exc.ToString());
            }
        }

        /// <summary>
        /// Grows the array by one and fills the new last element in place; the Extract methods take
        /// that element by ref, so they write straight into the array slot. If any of them throws,
        /// the slot is removed again and a "not found" line is logged, so a partly loaded entry is
        /// never kept.
        /// </summary>
        public void AddApplicationToList(string appUserName, string appExeName, string appVersion, int nIcon, bool isOrfo)
        {
            Array.Resize(ref OrfoApplications, OrfoApplications == null ? 1 : OrfoApplications.Length + 1);
            OrfoApplications[OrfoApplications.Length - 1].appExeName = appExeName;
            OrfoApplications[OrfoApplications.Length - 1].appUserName = appUserName;
            OrfoApplications[OrfoApplications.Length - 1].appVersion = appVersion;
            OrfoApplications[OrfoApplications.Length - 1].iconNumber = nIcon;
            OrfoApplications[OrfoApplications.Length - 1].isOrfo = isOrfo;
            try
            {
                // Spelling is read first and is required: ExtractSpellingData opens the Spelling
                // key without a null check, so a product without one ends in the catch below.
                // Grammar, thesaurus and hyphenation keys may be absent.
                ExtractSpellingData(ref OrfoApplications[OrfoApplications.Length - 1]);
                ExtractGrammarData(ref OrfoApplications[OrfoApplications.Length - 1]);
                ExtractThesaurusData(ref OrfoApplications[OrfoApplications.Length - 1]);
                ExtractHyphenationData(ref OrfoApplications[OrfoApplications.Length - 1]);
            }
            catch (System.Exception)
            {
                Array.Resize(ref OrfoApplications, OrfoApplications.Length - 1);
                OrfoSetupForm.AddToLogFile(appExeName + " / " + appVersion + " not found!");
            }
        }

        /// <summary>
        /// Reads Products\&lt;exe&gt;\&lt;version&gt;\Spelling. The key's LID value becomes
        /// lidSpelling (0 when absent), and each subkey, whose name must be a decimal language
        /// code, becomes one Spelling entry. A non-numeric subkey name makes Convert.ToInt16 throw.
        /// </summary>
        public void ExtractSpellingData(ref SingleApplication application)
        {
            string keyPath = @"SOFTWARE\Renrilix\Orfo\" + OrfoSetupForm.ORFO_VER + @"\Products\" + application.appExeName + @"\" + application.appVersion + @"\Spelling";
            RegistryKey key = Registry.LocalMachine.OpenSubKey(keyPath);
            string[] keySubStrings = key.GetSubKeyNames();
            key.Close();
            application.lidSpelling = Convert.ToInt16(Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + keyPath, "LID", (Int16)0x0000));
            Array.Resize(ref application.Spelling, keySubStrings.Length);
            for (int i = 0; i < keySubStrings.Length; ++i)
            {
                application.Spelling[i].wLanguage = Convert.ToInt16(keySubStrings[i]);
                application.Spelling[i].uAction = Convert.ToUInt32(Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + keyPath + @"\" + keySubStrings[i], "Action", (UInt32)0));
                application.Spelling[i].uAttached = Convert.ToUInt32(Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + keyPath + @"\" + keySubStrings[i], "Attached", (UInt32)0));
                application.Spelling[i].uLearning = Convert.ToUInt32(Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + keyPath + @"\" + keySubStrings[i], "Learning", (UInt32)0));
                application.Spelling[i].uOptions = Convert.ToUInt32(Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + keyPath + @"\" + keySubStrings[i], "Options", (UInt32)0));
                application.Spelling[i].uOrigLID = Convert.ToUInt32(Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + keyPath + @"\" + keySubStrings[i], "Original LID", (UInt32)0));
                // When this value is absent, the default 0 becomes the string "0".
                application.Spelling[i].SupplementDictionaries = Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + keyPath + @"\" + keySubStrings[i], "Supplement dictionaries", 0).ToString();
                // Only Russian entries read StrictYo, with -1 as the default for an absent value.
                // Absent gives bStrictYoNeeded false; 0 gives needed true and strict false; 1
                // gives both true.
                if (application.Spelling[i].wLanguage == (short)GUInit.Languages.langRussian)
                {
                    object oStrictYo = Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + keyPath + @"\" + keySubStrings[i], "StrictYo", -1);
                    application.Spelling[i].bStrictYoNeeded = Convert.ToInt32(oStrictYo) >= 0;
                    application.Spelling[i].bStrictYo = Convert.ToInt32(oStrictYo) > 0;
                }
            }
        }

        /// <summary>
        /// Treats the German lexicon as post-reform when spdenorm.lex has the same byte length as
        /// spdenorm_new.lex; only the sizes are compared, not the content. If either file is
        /// missing, it returns true.
        /// </summary>
        public static bool IsGermanPostReform()
        {
            bool bGermanPostReform = true;
            string path = Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            if (File.Exists(path + "spdenorm.lex") && File.Exists(path + "spdenorm_new.lex"))
            {
                FileInfo oldLexicon = new FileInfo(path + "spdenorm.lex");
                FileInfo newLexicon = new FileInfo(path + "spdenorm_new.lex");
                bGermanPostReform = (oldLexicon.Length == newLexicon.Length);
            }
            return bGermanPostReform;
        }

        /// <summary>
        /// Loads one Grammar entry per numeric language subkey, with its Attached flag (0 when
        /// absent). A missing Grammar key leaves application.Grammar unchanged, and a null array
        /// counts as no tool in DisplayApplications and the save methods.
        /// </summary>
        public void ExtractGrammarData(ref SingleApplication application)
        {
            string keyPath = @"SOFTWARE\Renrilix\Orfo\" + OrfoSetupForm.ORFO_VER + @"\Products\" + application.appExeName + @"\" + application.appVersion + @"\Grammar";
            RegistryKey key = Registry.LocalMachine.OpenSubKey(keyPath);
            if (key != null)
            {
                string[] keySubStrings = key.GetSubKeyNames();
                key.Close();
                Array.Resize(ref application.Grammar, keySubStrings.Length);
                for (int i = 0; i < keySubStrings.Length; ++i)
                {
                    application.Grammar[i].wLanguage = Convert.ToInt16(keySubStrings[i]);
                    application.Grammar[i].uAttached = Convert.ToUInt32(Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + keyPath + @"\" + keySubStrings[i], "Attached", (UInt32)0));
                }
            }
        }
        /// <summary>
        /// Same as ExtractGrammarData, for the Thesaurus key.
        /// </summary>
        public void ExtractThesaurusData(ref SingleApplication application)
        {
            string keyPath = @"SOFTWARE\Renrilix\Orfo\" + OrfoSetupForm.ORFO_VER + @"\Products\" + application.appExeName + @"\" + application.appVersion + @"\Thesaurus";
            RegistryKey key = Registry.LocalMachine.OpenSubKey(keyPath);
            if (key != null)
            {
                string[] keySubStrings = key.GetSubKeyNames();
                key.Close();
                Array.Resize(ref application.Thesaurus, keySubStrings.Length);
                for (int i = 0; i < keySubStrings.Length; ++i)
                {
                    application.Thesaurus[i].wLanguage = Convert.ToInt16(keySubStrings[i]);
                    application.Thesaurus[i].uAttached = Convert.ToUInt32(Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + keyPath + @"\" + keySubStrings[i], "Attached", (UInt32)0));
                }
            }
        }

        /// <summary>
        /// Reads the hyphenation key whose name HyphenationKeyName picks. For each language it
        /// loads Action, Attached, Quality and Original LID, each 0 when absent. The program-wide
        /// LID is read only when the key exists.
        /// </summary>
        public void ExtractHyphenationData(ref SingleApplication application)
        {
            string keyPath = @"SOFTWARE\Renrilix\Orfo\" + OrfoSetupForm.ORFO_VER + @"\Products\" + application.appExeName + @"\" + application.appVersion + HyphenationKeyName(application.appExeName);
            RegistryKey key = Registry.LocalMachine.OpenSubKey(keyPath);
            if (key != null)
            {
                string[] keySubStrings = key.GetSubKeyNames();
                key.Close();
                Array.Resize(ref application.Hyphenator, keySubStrings.Length);
                for (int i = 0; i < keySubStrings.Length; ++i)
                {
                    application.Hyphenator[i].wLanguage = Convert.ToInt16(keySubStrings[i]);
                    application.Hyphenator[i].uAction = Convert.ToUInt32(Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + keyPath + @"\" + keySubStrings[i], "Action", (UInt32)0));
                    application.Hyphenator[i].uAttached = Convert.ToUInt32(Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + keyPath + @"\" + keySubStrings[i], "Attached", (UInt32)0));
                    application.Hyphenator[i].uQuality = Convert.ToUInt32(Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + keyPath + @"\" + keySubStrings[i], "Quality", (UInt32)0));
                    application.Hyphenator[i].uOrigLID = Convert.ToUInt32(Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + keyPath + @"\" + keySubStrings[i], "Original LID", (UInt32)0));
                }
                application.lidHyphenation = Convert.ToInt16(Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + keyPath, "LID", (Int16)0x0000));
            }
        }

        /// <summary>
        /// Takes the first 16x16 icon from the file at sAppPath, converts it to a bitmap, appends
        /// it and returns its index in the image list. Any exception raised here is caught in
        /// ProcessTool, which then skips the product.
        /// </summary>
        private int AddIconToImgList(string sAppPath)
        {
            IntPtr[] hIcons = new IntPtr[1];
            hIcons[0] = IntPtr.Zero;
            UInt32[] hIconIds = new UInt32[1];
            hIconIds[0] = 0;
            PrivateExtractIcons(sAppPath, 0, 16, 16, ref hIcons[0], ref hIconIds[0], 1, 0);
            Icon icon = Icon.FromHandle(hIcons[0]);
            Bitmap bmp = icon.ToBitmap();

            imgListAppIcons.Images.Add(bmp);
            return imgListAppIcons.Images.Count - 1;
        }

        public enum Actions : uint
        {
            actALWAYSSKIP = 0,
            actMARKUNKNOWN = 1,
            actREPLACE = 2,
            actDEFAULT = 3
        }

        public enum AttachedStates : uint
        {
            asDETACHED = 0
        }

        /// <summary>
        /// Decodes the bytes as UTF-8 up to, but not including, the first zero byte, or the whole
        /// array if there is none. Example: {0x41, 0x42, 0x00, 0x43} gives "AB"; an empty array, or
        /// one that starts with 0, gives "".
        /// </summary>
        public string BytesToString(byte[] byteArray)
        {
            int count = 0;
            foreach (byte b in byteArray)
            {
                if (b == 0)
                    break;
                count++;
            }
            return Encoding.UTF8.GetString(byteArray, 0, count);
        }
    }

    
}
