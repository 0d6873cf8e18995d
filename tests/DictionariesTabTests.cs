/*
 * Tests the dictionaries tab: the per-language tree with each dictionary's state, switching a
 * dictionary on, importing from an .inf file, and opening user dictionaries. Import works the
 * form's file dialog through Harness.WithDialogs and returns the captions of the dialogs it saw.
 * The import totals are read from message.log in the current directory. Folder builds throwaway
 * import sources in the temp folder, and Active reads back which supplementary dictionaries a
 * product has under its Russian spelling key.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace OrfoSetup2.Tests
{
    public class DictionariesTabTests
    {
        /// <summary>
        /// Per-language root of registered dictionaries; a dictionary's own key follows the
        /// language code, as in 1049\pharmacy.
        /// </summary>
        const string Spelling = Harness.Orfo + @"Proofing Tools\Spelling\";
        /// <summary>
        /// Import deletes this log first, so each check reads only the message of the latest
        /// import.
        /// </summary>
        static readonly string Log = Path.Combine(Environment.CurrentDirectory, "message.log");

        static TreeNode Language(OrfoSetupForm form, string name)
        {
            return Harness.Node(form.treeViewDictionaries, name);
        }

        /// <summary>
        /// Each entry joins label and image index, as in "Medical dictionary 0", so one string
        /// checks both name and state.
        /// </summary>
        static string[] Shown(TreeNode language)
        {
            return language.Nodes.Cast<TreeNode>().Select(node => node.Text + " " + node.ImageIndex).ToArray();
        }

        /// <summary>Presses Import and picks infFile in the file dialog.</summary>
        static string[] Import(OrfoSetupForm form, string infFile)
        {
            File.Delete(Log);
            return Harness.WithDialogs(() => Harness.Get<Button>(form, "button4").PerformClick(), dialog =>
            {
                // The file-name box is taken as the plain DropDown ComboBox, and the exact-type
                // check skips derived combo boxes. A dialog without one, such as the message box
                // after an empty import, is closed instead.
                ComboBox fileName = dialog.Controls.OfType<ComboBox>().FirstOrDefault(box => box.GetType() == typeof(ComboBox) && box.DropDownStyle == ComboBoxStyle.DropDown);
                if (fileName == null)
                {
                    dialog.Close();
                    return;
                }
                fileName.Text = infFile;
                dialog.Controls.OfType<Button>().First(button => button.Text == "Open").PerformClick();
            }).ToArray();
        }

        /// <summary>
        /// files are name and content pairs: Folder("a.inf", "x") writes a.inf holding x. An odd
        /// count makes files[i + 1] go out of range.
        /// </summary>
        static string Folder(params string[] files)
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            for (int i = 0; i < files.Length; i += 2)
                File.WriteAllText(Path.Combine(dir, files[i]), files[i + 1]);
            return dir;
        }

        static string[] Active(string product)
        {
            object value = Registry.GetValue(Harness.Orfo + @"Products\" + product + @"\16.0\Spelling\1049", "Supplement dictionaries", null);
            // The value is a comma-separated list, sorted here so that its stored order does not
            // matter. The value has to exist, as null has no ToString.
            return value.ToString().Split(',').OrderBy(name => name).ToArray();
        }

        [Fact]
        public void LanguagesAndDictionariesAreListedWithTheirStates()
        {
            using (OrfoSetupForm form = Harness.Open(f => f.tabPage4))
            {
                // Languages are sorted, so only the set is checked, not the tree order.
                Assert.Equal(new[] { "English (US)", "German", "Russian", "Ukrainian" }, form.treeViewDictionaries.Nodes.Cast<TreeNode>().Select(node => node.Text).OrderBy(text => text));
                // The main dictionary is locked; the business name is converted for display.
                Assert.Equal("Russian main dictionary 1", Shown(Language(form, "Russian"))[0]);
                // Skip(1) leaves out the locked main dictionary, and the rest are sorted before
                // comparing.
                Assert.Equal(new[] { "Medical dictionary 0", "Словарь бизнес-лексики 2" }, Shown(Language(form, "Russian")).Skip(1).OrderBy(text => text));
                // MS Office's original dictionary is not a supplementary one.
                Assert.Equal(new[] { "English main dictionary 1" }, Shown(Language(form, "English (US)")));
            }
        }

        [Fact]
        public void SwitchingADictionaryChangesEveryProductOnOk()
        {
            using (new RegistrySnapshot())
            using (OrfoSetupForm form = Harness.Open(f => f.tabPage4))
            {
                // A click moves the business dictionary to state 0. OK is then expected to add it
                // to the active list of all four products.
                TreeNode business = Language(form, "Russian").Nodes["business"];
                Harness.ClickStateImage(business);
                Assert.Equal(0, business.ImageIndex);
                form.button1.PerformClick();
                foreach (string product in new[] { "winword", "orfoeditor", "orfstdsp", "msspellcheckinghost" })
                    Assert.Equal(new[] { "business", "medical" }, Active(product));
            }
        }

        [Fact]
        public void ImportAddsCopiesAndRegistersTheAcceptedDictionary()
        {
            // The sample import folder lies two levels above the program folder.
            string sample = Path.Combine(Harness.ProgramDir, "../../stubs/sample");
            string copied = Path.Combine(Harness.ProgramDir, "sppharm.lex");
            try
            {
                using (new RegistrySnapshot())
                using (OrfoSetupForm form = Harness.Open(f => f.tabPage4))
                {
                    // Only the file dialog is expected to appear; the import totals go to the log
                    // rather than to a message box.
                    Assert.Equal(new[] { "Open | " }, Import(form, Path.GetFullPath(Path.Combine(sample, "dictionaries.inf"))));
                    Assert.Contains("Pharmacology dictionary 0", Shown(Language(form, "Russian")));
                    // The accepted file is copied into the program folder, and the finally block
                    // deletes it because the snapshot does not cover files.
                    Assert.Equal(File.ReadAllText(Path.Combine(sample, "sppharm.lex")), File.ReadAllText(copied));
                    // The Italian dictionary has no installed language and is refused.
                    Assert.Contains("Successfully imported: 1 dictionary(s).\nFailed to import: 1 dictionary(s).", File.ReadAllText(Log));
                    form.button1.PerformClick();
                    // The registered path is the program folder joined to the file name with a
                    // backslash.
                    Assert.Equal(Harness.ProgramDir + "\\sppharm.lex", Registry.GetValue(Spelling + @"1049\pharmacy", "Dictionary", null));
                    Assert.Equal("Pharmacology dictionary", Registry.GetValue(Spelling + @"1049\pharmacy", "Friendly Name", null));
                    Assert.Equal(new[] { "medical", "pharmacy" }, Active("winword"));
                }
            }
            finally
            {
                File.Delete(copied);
            }
        }

        [Fact]
        public void ImportRefusesEntriesWithoutLanguageAndFilesAlreadyInPlace()
        {
            // Read before the import, so the test can prove that a same-named file already in the
            // folder is not overwritten.
            string installed = File.ReadAllText(Path.Combine(Harness.ProgramDir, "spdenorm.lex"));
            // One section has no DICT_LANG and the other names a file already installed, so both
            // are refused: 0 imported and 2 failed.
            string dir = Folder("new.inf", "[nolang.lex]\r\nDICT_REGNAME=nolang\r\n[spdenorm.lex]\r\nDICT_LANG=1031\r\nDICT_REGNAME=again\r\n",
                "nolang.lex", "no language", "spdenorm.lex", "another German dictionary");
            string empty = Folder("empty.inf", "");
            using (OrfoSetupForm form = Harness.Open(f => f.tabPage4))
            {
                Import(form, Path.Combine(dir, "new.inf"));
                Assert.Contains("Successfully imported: 0 dictionary(s).\nFailed to import: 2 dictionary(s).", File.ReadAllText(Log));
                Assert.False(File.Exists(Path.Combine(Harness.ProgramDir, "nolang.lex")));
                Assert.Equal(installed, File.ReadAllText(Path.Combine(Harness.ProgramDir, "spdenorm.lex")));
                // An empty .inf brings up a second dialog after the file dialog, a message box
                // with the form's title.
                Assert.Equal(new[] { "Open | ", form.Text + " | No dictionaries found" }, Import(form, Path.Combine(empty, "empty.inf")));
            }
        }

        [Fact]
        public void UserDictionariesOpenTheEditorForTheSelectedLanguage()
        {
            using (OrfoSetupForm form = Harness.Open(f => f.tabPage4))
            {
                // Selecting a dictionary under Russian is expected to enable the button. The
                // editor reports language 1049 on standard output, which StandardOutput captures
                // until the "userlib:" line shows.
                form.treeViewDictionaries.SelectedNode = Language(form, "Russian").Nodes["medical"];
                Button userDictionaries = Harness.Get<Button>(form, "buttonUserDictionaries");
                Assert.True(userDictionaries.Enabled);
                Assert.Contains("userlib: user dictionaries opened for language 1049",
                    Harness.StandardOutput(() => userDictionaries.PerformClick(), "userlib:"));
            }
        }
    }
}
