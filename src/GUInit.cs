/*
 * Fills a setup form's title, version, last-update and licence-key labels from files beside the
 * executable, the registry and a native key-checking library. The constructor reads the setup file
 * first, because that sets the language statics which later pick the label text. The key status
 * comes from a fixed order of native queries, compared against a product type value stored in the
 * registry. The auto-update checkbox is loaded from the registry here and written back by
 * SaveDataToRegistry.
 */
namespace OrfoSetup2
{
	using Microsoft.Win32;
	using System;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Text;
	using System.Windows.Forms;

	internal class GUInit
	{
		private  OrfoSetupForm OrfoForm;

		public static uint[] dwProductCoefficients = new uint[]
		{
			634036843u, 1148561858u, 1974405910u, 3572067137u, 4238033447u, 2772808311u, 2861147417u,
			2927576029u, 3348119552u, 2454180647u, 2639988308u, 1971729430u, 850138813u, 1956748988u,
			2116817206u, 2116893810u, 2259720513u, 513475416u, 2271100674u, 762538241u, 1171443526u,
			1279613024u, 1474862681u, 2208415266u, 4111015769u, 2784696722u, 678125431u
		};

		public static short wLangInterface = (short)Languages.langEnglish;

		/// <summary>
		/// Column into keyValues: 0 for the default language, 1 when the interface code is 1049, 2
		/// when it is 1031.
		/// </summary>
		public static short wLanguageIndex = 0;

		/// <summary>
		/// Rows are key states (0 invalid, 1 expired trial, 2 valid trial, 3 valid commercial, 4
		/// blocked); columns follow wLanguageIndex.
		/// </summary>
		public static string[,] keyValues = new string[,]
		{
			{ "invalid", "неверный ключ", "invalid" },
			{ "trial key expired", "срок действия истек", "trial key expired" },
			{ "good trial key", "действительный пробный ключ", "good trial key" },
			{ "commercial, valid", "действительный коммерческий ключ", "commercial, valid" },
			{ "in black list", "пиратский, заблокирован", "in black list" }
		};

		/// <summary>
		/// A result of 0 is treated as a rejected key; any other value goes on to GetKeyInfo
		/// queries.
		/// </summary>
		[DllImport("trial_orfo.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		public static extern uint IsUserKeyValid(string KeyFromUser);

		[DllImport("trial_orfo.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		public static extern uint GetKeyInfo(string KeyFromUser, uint dwInfoType);

		public GUInit(OrfoSetupForm form)
		{
			// InitName must run first because ExtractIniData sets wLangInterface and
			// wLanguageIndex, which the next two calls read.
			this.OrfoForm = form;
			this.InitName();
			this.InitVersionAndLastUpdate();
			this.InitKeyBox();
		}

		public  void InitName()
		{
			string name = ExtractIniData();
			this.OrfoForm.Text = this.OrfoForm.Text.Replace("%ORFO_NAME%", name);
			this.OrfoForm.labelOrfoName.Text = this.OrfoForm.labelOrfoName.Text.Replace("%ORFO_NAME%", name);
		}

		public static string ExtractIniData()
		{
			string infPath = Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar)) + @"\setup32.inf";
			// Code page 1251 is Windows Cyrillic, so Russian text in the file decodes correctly.
			TextReader reader = new StreamReader(infPath, Encoding.GetEncoding(1251));
			string text = reader.ReadToEnd();
			string name = "ORFO 2016";
			string language = "1033";
			reader.Close();
			int nameIndex = text.IndexOf("[APP_NAME]");
			if (nameIndex >= 0)
			{
				// The search starts at the section header, so an earlier NAME= is skipped; +5
				// passes over "NAME=". For example, "NAME=Foo\r\n..." gives "Foo" after the split
				// and Trim.
				name = text.Substring(text.IndexOf("NAME=", nameIndex) + 5);
				name = name.Split('\n')[0].Trim();
			}
			int languageIndex = text.IndexOf("[INTERFACE LANGUAGE]");
			if (languageIndex >= 0)
			{
				// 20 is the length of the section header. The text before the next '=' is the
				// language code, so "1049=..." yields 1049 and sets the index to 1.
				language = text.Substring(languageIndex + 20).TrimStart();
				language = language.Substring(0, language.IndexOf("=")).Trim();
				wLangInterface = Convert.ToInt16(language);
				if (wLangInterface == (short)Languages.langRussian)
				{
					wLanguageIndex = 1;
				}
				if (wLangInterface == (short)Languages.langGerman)
				{
					wLanguageIndex = 2;
				}
			}
			return name;
		}

		public  void InitKeyBox()
		{
			string str = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Renrilix\User\Orfo", "SN", "").ToString();
			this.OrfoForm.keyTextBox.Text = str;
			object autoUpdate = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Renrilix\User\Orfo", "AutoUpdate", "");
			object typeValue = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Renrilix\User\Orfo", "Type", "");
			// The checkbox is only set when the value is a DWORD, which GetValue returns as int;
			// otherwise it keeps its designer state.
			if (autoUpdate.GetType() == typeof(int))
			{
				this.OrfoForm.checkBoxAutoUpdate.Checked = autoUpdate.Equals(1);
			}
			if (IsUserKeyValid(str) == 0)
			{
				this.OrfoForm.labelKeyValid.Text = keyValues[0, wLanguageIndex];
				return;
			}
			uint productIndex = GetKeyInfo(str, 0);
			// Cast to int because Registry.GetValue boxes a DWORD as int, and Equals on a boxed
			// int is false for a uint argument.
			int coefficient = (int)dwProductCoefficients[productIndex];
			// Checks run in order: a type mismatch on a non-trial key means invalid, then trial (a
			// nonzero query 2 means expired), then query 4 for blocked, else commercial.
			if (!typeValue.Equals(coefficient) && GetKeyInfo(str, 1) == 0)
			{
				this.OrfoForm.labelKeyValid.Text = keyValues[0, wLanguageIndex];
			}
			else if (GetKeyInfo(str, 1) > 0)
			{
				if (GetKeyInfo(str, 2) > 0)
				{
					this.OrfoForm.labelKeyValid.Text = keyValues[1, wLanguageIndex];
				}
				else
				{
					this.OrfoForm.labelKeyValid.Text = keyValues[2, wLanguageIndex];
				}
			}
			else if (GetKeyInfo(str, 4) > 0)
			{
				this.OrfoForm.labelKeyValid.Text = keyValues[4, wLanguageIndex];
			}
			else
			{
				this.OrfoForm.labelKeyValid.Text = keyValues[3, wLanguageIndex];
			}
		}

		public  void InitVersionAndLastUpdate()
		{
			string versionPath;
			int storedType;
			try
			{
				ProductType type;
				versionPath = Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar)) + @"\version.txt";
				TextReader reader = File.OpenText(versionPath);
				string version = reader.ReadToEnd();
				reader.Close();
				this.OrfoForm.labelLastUpdate.Text = File.GetLastWriteTime(versionPath).ToString();
				storedType = Convert.ToInt32(Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Renrilix\User\Orfo", "Type", 1956748988));
				// A DWORD above int.MaxValue comes back negative, so adding 2^32 restores it:
				// -2086552030 becomes 2208415266, which is Max.
				type = (ProductType)((storedType >= 0) ? storedType : (4294967296L + storedType));
				switch (type)
				{
					case ProductType.Plus:
						version = version + ((wLangInterface == (short)Languages.langRussian) ? ", Профессиональная Плюс" : ", Professional Plus");
						break;

					case ProductType.Max:
						version = version + ((wLangInterface == (short)Languages.langRussian) ? ", Максимальная" : ", Ultimate");
						break;

					default:
						version = version + ((wLangInterface == (short)Languages.langRussian) ? ", Профессиональная" : ", Professional");
						break;
				}
				// IntPtr.Size is 4 in a 32-bit process.
				this.OrfoForm.labelVersion.Text = version + " (" + ((IntPtr.Size == 4) ? "x86" : "x64") + ")";
			}
			catch (Exception exception)
			{
				// Any failure from the file, the registry or the conversion lands here, and
				// labelVersion keeps its previous text.
				OrfoSetupForm.AddToLogFile(exception.ToString());
				this.OrfoForm.labelLastUpdate.Text = "7.11.1917";
			}
		}

		public  void SaveDataToRegistry()
		{
			// Stores the checkbox as DWORD 1 or 0, the int form InitKeyBox reads back.
			Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Renrilix\User\Orfo", "AutoUpdate", Convert.ToUInt32(this.OrfoForm.checkBoxAutoUpdate.Checked), RegistryValueKind.DWord);
		}

		/// <summary>
		/// Unsigned so the converted registry value can be cast directly; any value not listed
		/// takes the default Professional text.
		/// </summary>
		private enum ProductType : uint
		{
			Prof = 1279613024u,
			Plus = 1474862681u,
			Max = 2208415266u
		}

		/// <summary>
		/// Named codes for GetKeyInfo; InitKeyBox passes the literals 0, 1 and 2, plus 4, which has
		/// no name here.
		/// </summary>
		public enum KeyInfoType : uint
		{
			kitPURPOSE = 0,
			kitTRIAL = 1,
			kitPERIOD = 2
		}

		/// <summary>
		/// Values are Windows locale identifiers, matched against the number read from the setup
		/// file.
		/// </summary>
		public enum Languages
		{
			langRussian = 1049,
			langUkrainian = 1058,
			langEnglish = 1033,
			langGerman = 1031
		}
	}
}
