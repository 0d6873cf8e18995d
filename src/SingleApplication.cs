/*
 * Keeps per-language spelling, grammar, hyphenation and thesaurus settings for each application
 * and writes them to the Windows registry. Each option struct holds one language's values, and its
 * SaveOptions writes them as named values under a key built from the caller's path and the
 * language number. SingleApplication groups arrays of these options for one program, finds and
 * updates entries by language ID, and picks an image index showing a tool's attachment state,
 * reading a registry flag for whether the tool is detachable. Lookups return struct copies, while
 * updates write through array indexes, so every copy of a SingleApplication that shares the same
 * arrays sees them.
 */
using System;
using Microsoft.Win32;

namespace OrfoSetup2
{
    public struct SpellingOption
    {
        public short    wLanguage;
        public UInt32   uAction;
        public UInt32   uAttached;
        public UInt32   uLearning;
        public UInt32   uOrigLID;
        public UInt32   uOptions;
        public string   SupplementDictionaries;
        public bool     bStrictYo;
        public bool     bStrictYoNeeded;

        /// <summary>
        /// The language number is appended in decimal, so wLanguage 25 writes under
        /// "&lt;path&gt;\Spelling\25". Registry.SetValue creates missing keys and needs a full key
        /// name that starts with a root hive.
        /// </summary>
        public void SaveOptions(string keyPathCurrent)
        {
            keyPathCurrent = keyPathCurrent + "\\Spelling\\" + this.wLanguage.ToString();

            Registry.SetValue(keyPathCurrent, "Action", this.uAction, RegistryValueKind.DWord);
            Registry.SetValue(keyPathCurrent, "Attached", this.uAttached, RegistryValueKind.DWord);
            Registry.SetValue(keyPathCurrent, "Learning", this.uLearning, RegistryValueKind.DWord);
            Registry.SetValue(keyPathCurrent, "Original LID", this.uOrigLID, RegistryValueKind.DWord);
            Registry.SetValue(keyPathCurrent, "Supplement dictionaries", this.SupplementDictionaries, RegistryValueKind.String);
            // A zero Options is not written, which leaves any value already in the registry
            // unchanged.
            if (this.uOptions != 0)
            {
                Registry.SetValue(keyPathCurrent, "Options", this.uOptions, RegistryValueKind.DWord);
            }
            // StrictYo is only written for Russian. The bool is stored as a DWORD of 0 or 1.
            if ((this.bStrictYoNeeded) && (this.wLanguage == (short)GUInit.Languages.langRussian))
            {
                    Registry.SetValue(keyPathCurrent, "StrictYo", Convert.ToUInt32(this.bStrictYo), RegistryValueKind.DWord);
           }
        }
    }

    public struct GrammarOption
    {
        public short    wLanguage;
        public UInt32   uAttached;

        public void SaveOptions(string keyPathCurrent)
        {
            keyPathCurrent = keyPathCurrent + "\\Grammar\\" + this.wLanguage.ToString();

            Registry.SetValue(keyPathCurrent, "Attached", this.uAttached, RegistryValueKind.DWord);
        }
    }

    public struct HyphenationOption
    {
        public short    wLanguage;
        public UInt32   uAction;
        public UInt32   uAttached;
        public UInt32   uOrigLID;
        public UInt32   uQuality;

        public void SaveOptions(string keyPathCurrent)
        {
            // Unlike the other option types, no subkey name is inserted here, so the caller's path
            // must already end with the hyphenation key and a backslash before the language number
            // is appended.
            keyPathCurrent = keyPathCurrent + this.wLanguage.ToString();

            Registry.SetValue(keyPathCurrent, "Action", this.uAction, RegistryValueKind.DWord);
            Registry.SetValue(keyPathCurrent, "Attached", this.uAttached, RegistryValueKind.DWord);
            Registry.SetValue(keyPathCurrent, "Quality", this.uQuality, RegistryValueKind.DWord);
            Registry.SetValue(keyPathCurrent, "Original LID", this.uOrigLID, RegistryValueKind.DWord);
        }
    }

    public struct ThesaurusOption
    {
        public short    wLanguage;
        public UInt32   uAttached;

        public void SaveOptions(string keyPathCurrent)
        {
            keyPathCurrent = keyPathCurrent + "\\Thesaurus\\" + this.wLanguage.ToString();

            Registry.SetValue(keyPathCurrent, "Attached", this.uAttached, RegistryValueKind.DWord);
        }
    }

    /// <summary>
    /// Grammar and Thesaurus may be null, and GetAttachedImageForTool checks for that. Spelling and
    /// Hyphenator are indexed at [0] without a check, so they must hold at least one entry.
    /// </summary>
    public struct SingleApplication: IComparable
    {
        public string           appUserName;
        public string           appExeName;
        public string           appVersion;
        public SpellingOption[] Spelling;
        public GrammarOption[]  Grammar;
        public HyphenationOption[]  Hyphenator;
        public ThesaurusOption[]    Thesaurus;

        public int  iconNumber;
        public bool isOrfo;
        public short lidSpelling;
        public short lidHyphenation;

        /// <summary>
        /// Orders applications by appUserName using the culture-sensitive string comparison, for
        /// sorting. The cast throws if obj is not a SingleApplication.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.appUserName.CompareTo(((SingleApplication)obj).appUserName);
        }

        public SpellingOption GetSpellingOptionForLanguage(short wLangID)
        {
            // If no entry matches, the first entry is returned, so callers compare the result's
            // wLanguage with wLangID to detect a miss. The value returned is a copy, and changing
            // it leaves the array untouched.
            SpellingOption result = Spelling[0];
            foreach (SpellingOption opt in Spelling)
            {
                if (opt.wLanguage == wLangID)
                {
                    result = opt;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Updates only the first entry with a matching language and does nothing if none matches.
        /// The attachment state and supplement dictionaries are left as they are.
        /// </summary>
        public void SetSpellingOptionForLanguage(short wLangID, UInt32 uAction, UInt32 uLearning,
                                                    UInt32 uOrigLID, bool bStrictYo)
        {
            // The loop indexes the array instead of using foreach because the foreach variable is
            // a read-only copy of the struct.
            for (int n = 0; n < Spelling.Length; n++)
            {
                if (Spelling[n].wLanguage == wLangID)
                {
                    Spelling[n].uAction = uAction;
                    Spelling[n].uLearning = uLearning;
                    Spelling[n].uOrigLID = uOrigLID;
                    Spelling[n].bStrictYo = bStrictYo;
                    return;
                }
            }
        }

        public void SetSupplementDictionariesForLanguage(short wLangID, string dictionaries)
        {
            for (int n = 0; n < Spelling.Length; n++)
            {
                if (Spelling[n].wLanguage == wLangID)
                {
                    Spelling[n].SupplementDictionaries = dictionaries;
                    return;
                }
            }
        }

        public void SetSpellingAttachmentForLanguage(short wLangID, UInt32 uAttached)
        {
            for (int n = 0; n < Spelling.Length; n++)
            {
                // A nonzero lidSpelling applies the value to every entry whatever its language.
                // Otherwise every matching entry is updated, since there is no early return. For
                // example, with languages [A, B], wLangID B and lidSpelling 0, only the second
                // entry changes.
                if (Spelling[n].wLanguage == wLangID || this.lidSpelling != 0)
                {
                    Spelling[n].uAttached = uAttached;
                }
            }
        }

        public HyphenationOption GetHyphenationOptionForLanguage(short wLangID)
        {
            HyphenationOption result = Hyphenator[0];
            foreach (HyphenationOption opt in Hyphenator)
            {
                if (opt.wLanguage == wLangID)
                {
                    result = opt;
                    break;
                }
            }
            return result;
        }

        public void SetHyphenationOptionForLanguage(short wLangID, UInt32 uAction, UInt32 uOrigLID, UInt32 quality)
        {
            for (int n = 0; n < Hyphenator.Length; n++)
            {
                if (Hyphenator[n].wLanguage == wLangID)
                {
                    Hyphenator[n].uAction = uAction;
                    Hyphenator[n].uOrigLID = uOrigLID;
                    Hyphenator[n].uQuality = quality;
                    return;
                }
            }
        }

        public void SetHyphenationAttachmentForLanguage(short wLangID, UInt32 uAttached)
        {
            for (int n = 0; n < Hyphenator.Length; n++)
            {
                // Follows the same rule as the spelling setter: a nonzero lidHyphenation makes
                // every entry take uAttached.
                if (Hyphenator[n].wLanguage == wLangID || this.lidHyphenation != 0)
                {
                    Hyphenator[n].uAttached = uAttached;
                }
            }
        }

        /// <summary>
        /// Returns 3 when the tool does not cover the language. With a covered language it returns
        /// 0 or 2 (attached or not) for a detachable tool, or 1 or 5 for one that is not
        /// detachable. It stays at 1 when isOrfo is set, and for an unknown tool name.
        /// </summary>
        public int GetAttachedImageForTool(string tool, short lang)
        {
            int imgAttached = 1;

            switch (tool)
            {
            case "spelling":
                SpellingOption so = this.GetSpellingOptionForLanguage(lang);
                if (so.wLanguage == lang) {
                    // Spelling never yields 5. A non-detachable tool stays at 1 unless appUserName
                    // contains "Microsoft", in which case it falls through to 0 or 2. isOrfo is
                    // tested first, so the registry is not read when it is set.
                    if (this.isOrfo || (!IsToolDetachable(tool) && !this.appUserName.Contains("Microsoft")))
                        break;
                    imgAttached = so.uAttached > 0 ? 0 : 2;
                } else {
                    imgAttached = 3;
                }
                break;
            case "grammar":
                // Grammar and thesaurus read only the first array entry, and only for Russian.
                if (lang == (short)GUInit.Languages.langRussian && Grammar != null) {
                    if (this.isOrfo)
                        break;
                    imgAttached = Grammar[0].uAttached > 0 ? 0 : 2;
                    if (IsToolDetachable(tool))
                        break;
                    // Reached only for non-detachable tools. For example, with uAttached 0 it
                    // overwrites the 2 set above with 5.
                    imgAttached = Grammar[0].uAttached > 0 ? 1 : 5;
                } else {
                    imgAttached = 3;
                }
                break;
            case "hyphenation":
                HyphenationOption ho = this.GetHyphenationOptionForLanguage(lang);
                if (ho.wLanguage == lang) {
                    if (this.isOrfo)
                        break;
                    imgAttached = ho.uAttached > 0 ? 0 : 2;
                    if (IsToolDetachable(tool))
                        break;
                    imgAttached = ho.uAttached > 0 ? 1 : 5;
                } else {
                    imgAttached = 3;
                }
                break;
            case "thesaurus":
                if (lang == (short)GUInit.Languages.langRussian && Thesaurus != null) {
                    if (this.isOrfo)
                        break;
                    imgAttached = Thesaurus[0].uAttached > 0 ? 0 : 2;
                    if (IsToolDetachable(tool))
                        break;
                    imgAttached = Thesaurus[0].uAttached > 0 ? 1 : 5;
                } else {
                    imgAttached = 3;
                }
                break;
            }

            return imgAttached;
        }

        private bool IsToolDetachable(string tool)
        {
            // The key path joins the product version constant, the executable name, the
            // application version and the tool name, for example
            // "...\Products\app.exe\2.0\grammar".
            string keyPath = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Renrilix\\Orfo\\" +
                        OrfoSetupForm.ORFO_VER + "\\Products\\" + this.appExeName + "\\" +
                        this.appVersion + "\\" + tool;

            // A missing value yields the default 0. A missing key makes GetValue return null,
            // which Convert.ToInt32 turns into 0, so in both cases the tool counts as not
            // detachable.
            return (Convert.ToInt32(Registry.GetValue(keyPath, "Detachable", 0)) > 0);
        }

    }
}
