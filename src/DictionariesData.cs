/*
 * Loads the spelling dictionaries registered for each language under the proofing-tools registry
 * key, lets the setup form show and toggle them, and writes them back. The constructor takes one
 * language per subkey of the options key and fills a DictionaryPack for each, whose four arrays
 * are indexed alike. DisplayDictionaries fills the form's tree from these packs, and
 * SetActiveDictionary flips one flag. AddDictionaries copies new lexicon files beside the
 * executable and appends entries for them. SaveDataToRegistry writes the entries back to the
 * registry, and UpdateSuppDictionaries passes each language's active list to every application.
 */
namespace OrfoSetup2
{
	using System;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using Microsoft.Win32;

	/// <summary>
	/// Holds one language's dictionaries as parallel arrays: index i of each array describes the
	/// same dictionary, so all four arrays must keep the same length.
	/// </summary>
	public struct DictionaryPack
	{
		public Int16 wLanguage;
		public string[] dicKeyNames;
		public string[] dicFriendlyNames;
		public string[] dicFiles;
		public bool[] dicActive;

		/// <summary>
		/// Grows all four arrays by one slot together, creating one-slot arrays where a field is
		/// still null, so the arrays stay aligned; the new last slot is left null or false for the
		/// caller to fill.
		/// </summary>
		internal void IncrementLength()
		{
			Array.Resize<string>(ref this.dicKeyNames, (this.dicKeyNames == null) ? 1 : this.dicKeyNames.Length + 1);
			Array.Resize<string>(ref this.dicFriendlyNames, (this.dicFriendlyNames == null) ? 1 : this.dicFriendlyNames.Length + 1);
			Array.Resize<string>(ref this.dicFiles, (this.dicFiles == null) ? 1 : this.dicFiles.Length + 1);
			Array.Resize<bool>(ref this.dicActive, (this.dicActive == null) ? 1 : this.dicActive.Length + 1);
		}

		/// <summary>
		/// Each active key name is prefixed with a comma and the leading comma is cut off, so flags
		/// set for "A" and "C" give "A,C", and no active entry gives an empty string.
		/// </summary>
		internal string GetActiveDictionaries()
		{
			string result = "";
			for (int i = 0; i < this.dicActive.Length; i++)
				if (this.dicActive[i])
					result += "," + this.dicKeyNames[i];
			return (result.Length > 0) ? result.Substring(1) : result;
		}
	}

	internal class DictionariesData
	{
		public string[] languages;
		/// <summary>
		/// One pack per language subkey, in the order the registry returned the names held in
		/// languages.
		/// </summary>
		public DictionaryPack[] dicRenrilix;

		[DllImport("KERNEL32.DLL", EntryPoint = "LoadLibraryW", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern IntPtr LoadLibrary(string lpFileName);
		[DllImport("KERNEL32.DLL", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern IntPtr FreeLibrary(IntPtr lpHandle);
		[DllImport("USERLIB.DLL", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern uint UserDict(IntPtr hModule, IntPtr s1, IntPtr s2, IntPtr s3, Int16 u1, Int16 u2, IntPtr hFont);
		[DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringW", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern uint GetPrivateProfileString(string AppName, string KeyName, string Default, IntPtr outString, uint Size, string FileName);

		/// <summary>
		/// Pairs of strings: an even slot holds a lower-case friendly name as read from the
		/// registry, and the slot after it holds the name shown instead.
		/// </summary>
		private string[] nameConversion = { "нефть и газ словарь", "Словарь терминов нефтегазовой промышленности",
											"информационные технологии словарь", "Словарь по информационным технологиям",
											"бизнес словарь", "Словарь бизнес-лексики" };
		public DictionariesData(ApplicationsData appData)
		{
			string proofingToolsKey = String.Format(@"SOFTWARE\Renrilix\Orfo\{0}\Proofing Tools\Spelling", OrfoSetupForm.ORFO_VER);
			string optionsKey = String.Format(@"SOFTWARE\Renrilix\Orfo\{0}\Options", OrfoSetupForm.ORFO_VER);
			// Each subkey name under the options key is later converted with Convert.ToInt16, so a
			// subkey name that is not a number throws during construction.
			languages = Registry.LocalMachine.OpenSubKey(optionsKey).GetSubKeyNames();
			dicRenrilix = new DictionaryPack[languages.Length];
			for (int i = 0; i < languages.Length; i++)
			{
				CollectRenrilixDictionaries(proofingToolsKey, i, appData);
			}
		}	// ctor

		/// <summary>
		/// Linear search returning the first pack with the given language code, or -1 when none
		/// matches; AddDictionaries uses -1 to reject a file.
		/// </summary>
		private int FindIndex(Int16 language)
		{
			int result = -1;
			for (int i = 0; i < this.dicRenrilix.Length && result == -1; i++)
				if (this.dicRenrilix[i].wLanguage == language)
					result = i;
			return result;
		}

		public void UpdateSuppDictionaries(ApplicationsData appData)
		{
			// Every application receives, per language, the same comma-joined list of active key
			// names.
			foreach (DictionaryPack langDic in dicRenrilix)
			{
				foreach (SingleApplication application in appData.OrfoApplications)
					application.SetSupplementDictionariesForLanguage(langDic.wLanguage, langDic.GetActiveDictionaries());
			}
		}

		public void SaveDataToRegistry()
		{
			string spellingKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Renrilix\Orfo\" + OrfoSetupForm.ORFO_VER + @"\Proofing Tools\Spelling\";
			// The engine path names a DLL in the executable's folder and is written into every
			// dictionary key.
			string enginePath = Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar)) + @"\insp32ml.dll";
			foreach (DictionaryPack langDic in dicRenrilix)
			{
				for (int i = 0; i < langDic.dicKeyNames.Length; i++)
				{
					// Registry.SetValue creates a missing key path, so entries appended by
					// AddDictionaries get new subkeys here.
					string dicKey = spellingKey + langDic.wLanguage + "\\" + langDic.dicKeyNames[i];
					Registry.SetValue(dicKey, "Dictionary", langDic.dicFiles[i]);
					Registry.SetValue(dicKey, "Engine", enginePath);
					Registry.SetValue(dicKey, "Friendly Name", langDic.dicFriendlyNames[i]);
				}
			}
		}

		// заполнение поля dicRenrilix
		private void CollectRenrilixDictionaries(string keyProofingTools, int index, ApplicationsData appData)
		{
			dicRenrilix[index].wLanguage = Convert.ToInt16(languages[index]);
			string[] dictionaries = Registry.LocalMachine.OpenSubKey(keyProofingTools + "\\" + languages[index]).GetSubKeyNames();
			// Count only non-"Original" subkeys so the arrays fit exactly; this assumes "Original"
			// and "OriginalNLS" are the only names containing "Original", since the loop below
			// skips every such name. Key names are matched without regard to case, as the
			// registry matches them (Mono's registry hands them back in lower case).
			int keptCount = Array.Exists(dictionaries, d => String.Equals(d, "Original", StringComparison.OrdinalIgnoreCase)) ? dictionaries.Length - 1 : dictionaries.Length;
			keptCount -= Array.Exists(dictionaries, d => String.Equals(d, "OriginalNLS", StringComparison.OrdinalIgnoreCase)) ? 1 : 0;
			dicRenrilix[index].dicKeyNames = new string[keptCount];
			dicRenrilix[index].dicFriendlyNames = new string[keptCount];
			dicRenrilix[index].dicFiles = new string[keptCount];
			dicRenrilix[index].dicActive = new bool[keptCount];
			// The first application's supplement list decides which entries start active;
			// splitting on both comma and space with empty entries removed turns "Normal, Oil"
			// into "Normal" and "Oil".
			string[] activeDictionaries = appData.OrfoApplications[0].GetSpellingOptionForLanguage(dicRenrilix[index].wLanguage).SupplementDictionaries.Split(", ".ToCharArray(),
				StringSplitOptions.RemoveEmptyEntries);
			foreach (string dic in dictionaries)
			{
				if (dic.IndexOf("Original", StringComparison.OrdinalIgnoreCase) == -1)		// chop off originals
				{
					// "Normal" goes to slot 0 and every other name fills slots from the end
					// downwards, so keys Normal, A, B with three slots put A at 2 and B at 1,
					// keeping slot 0 for the entry DisplayDictionaries draws with its own image.
					int j = String.Equals(dic, "Normal", StringComparison.OrdinalIgnoreCase) ? 0 : --keptCount;
					dicRenrilix[index].dicKeyNames[j] = dic;
					dicRenrilix[index].dicFriendlyNames[j] = Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + keyProofingTools + "\\" + languages[index] + "\\" + dic, "Friendly Name", "").ToString();
					dicRenrilix[index].dicFiles[j] = Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + keyProofingTools + "\\" + languages[index] + "\\" + dic, "Dictionary", "").ToString();
					// Array.IndexOf compares names exactly, including case.
					dicRenrilix[index].dicActive[j] = Array.IndexOf(activeDictionaries, dic) >= 0;

					ConvertFriendlyName(ref dicRenrilix[index].dicFriendlyNames[j]);
				}
			}
		}	// CollectRenrilixDictionaries

		/// <summary>
		/// Compares the lower-cased name with each string in nameConversion and, on the first
		/// match, replaces it with the string that follows; a name matching nothing is left
		/// unchanged.
		/// </summary>
		private void ConvertFriendlyName(ref string friendlyName)
		{
			foreach (string eachName in this.nameConversion)
			{
				if (eachName == friendlyName.ToLower())
				{
					friendlyName = nameConversion[Array.IndexOf(nameConversion, eachName) + 1];
					return;
				}
			}
		}

		public void DisplayDictionaries(OrfoSetupForm form)
		{
			form.treeViewDictionaries.Nodes.Clear();
			TreeNode nodeLang;
			int index;
			foreach (DictionaryPack langDic in dicRenrilix)
			{
				// The language node is keyed by its numeric code; its text comes from langsNames,
				// with the row taken from the code's position in langCodes and the column from the
				// interface-language index.
				nodeLang = form.treeViewDictionaries.Nodes.Add(langDic.wLanguage.ToString(),
					ApplicationsData.langsNames[Array.IndexOf(ApplicationsData.langCodes, langDic.wLanguage), GUInit.wLanguageIndex], 3, 3);
				for (int j = 0; j < langDic.dicKeyNames.Length; j++)
				{
					// Slot 0 gets image 1 whatever its flag; other entries get image 0 when active
					// and 2 when not.
					index = (j > 0) ? ((langDic.dicActive[j]) ? 0 : 2) : 1;
					nodeLang.Nodes.Add(langDic.dicKeyNames[j], langDic.dicFriendlyNames[j], index, index);
				}
			}
		}

		/// <summary>
		/// Finds the pack by language and the entry by exact key name, then sets its flag; only the
		/// in-memory pack changes until UpdateSuppDictionaries passes the lists on.
		/// </summary>
		public void SetActiveDictionary(string dicCodeName, Int16 language, bool isActive)
		{
			int index = -1;
			for (int i = 0; i < dicRenrilix.Length && index == -1; i++)
				if (dicRenrilix[i].wLanguage == language)
					index = i;
			int j = Array.IndexOf(dicRenrilix[index].dicKeyNames, dicCodeName);
			dicRenrilix[index].dicActive[j] = isActive;
		}

		// returns number of succesefully added dictionaries
		// + 0x10000 * number of unsuccesefully added dictionaries
		public int AddDictionaries(string infFile, string infDir, FileInfo[] filesLex)
		{
			// Each added file adds 1 and each rejected file adds 0x10000, so two added and one
			// rejected return 0x10002.
			int cResult = 0;
			string currentDir = Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar));
			foreach (FileInfo item in filesLex)
			{
				string dictLang = GetStringFromInf(infFile, item.Name, "DICT_LANG");
				// A file is rejected when its INF section has no DICT_LANG value or a file of that
				// name already sits beside the executable.
				if (String.IsNullOrEmpty(dictLang) || File.Exists(currentDir + "\\" + item.Name))
				{
					cResult += 0x10000;
					continue;
				}
				Int16 lang = Convert.ToInt16(dictLang);
				int index = FindIndex(lang);
				if (index == -1)
				{
					cResult += 0x10000;
					continue;
				}
				// The copy runs before the pack grows, so a failing copy throws and leaves the
				// pack unchanged.
				File.Copy(Path.Combine(infDir, item.Name), currentDir + "\\" + item.Name);

				dicRenrilix[index].IncrementLength();
				int j = dicRenrilix[index].dicKeyNames.Length - 1;
				dicRenrilix[index].dicKeyNames[j] = GetStringFromInf(infFile, item.Name, "DICT_REGNAME");
				// The friendly name is read from a value whose name carries the interface-language
				// suffix after a comma.
				dicRenrilix[index].dicFriendlyNames[j] = GetStringFromInf(infFile, item.Name, "DICT_FRIENDLY_NAME," + GUInit.wLangInterface);
				dicRenrilix[index].dicFiles[j] = currentDir + "\\" + item.Name;
				dicRenrilix[index].dicActive[j] = true;
				cResult++;
			}
			return cResult;
		}

		private string GetStringFromInf(string infFile, string sectionName, string valueName)
		{
			// GetPrivateProfileString fills at most 255 characters, terminator included, and
			// returns the count without the terminator, so the array is cut to that count; an
			// absent value gives the empty default and an empty string.
			char[] res = new char[255];
			// The buffer is pinned so that a collection during the call cannot move it.
			GCHandle pin = GCHandle.Alloc(res, GCHandleType.Pinned);
			uint n = GetPrivateProfileString(sectionName, valueName, "",
				Marshal.UnsafeAddrOfPinnedArrayElement(res, 0),
				255, infFile);
			pin.Free();
			Array.Resize<char>(ref res, (int)n);
			return new string(res);
		}
	}
}
