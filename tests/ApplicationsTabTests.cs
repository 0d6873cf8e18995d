/*
 * Tests the applications tab, which lists products with their proofing tools, the options panel
 * for each language, and what OK writes to the registry. Each test opens the form on this tab
 * through Harness. Choose clicks a product, then one of its tools, then a language, in the order a
 * user would. Tests that press OK hold a RegistrySnapshot, so the registry is put back when it is
 * disposed. The German dictionary test changes a file, which the snapshot does not cover, so it
 * copies that file back itself in a finally block.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace OrfoSetup2.Tests
{
    public class ApplicationsTabTests
    {
        /// <summary>
        /// Registry path of the first product's settings under the suite root. Tests append a tool
        /// and a language code, as in Spelling\1049 for Russian.
        /// </summary>
        const string Word = Harness.Orfo + @"Products\winword\16.0\";

        /// <summary>
        /// Labels are returned in tree order, so assertions check the order as well as the content.
        /// </summary>
        static string[] Texts(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().Select(node => node.Text).ToArray();
        }

        /// <summary>
        /// Image index of each tool under app, for the language the tab currently shows.
        /// </summary>
        static int[] Images(TreeNode app)
        {
            return app.Nodes.Cast<TreeNode>().Select(node => node.ImageIndex).ToArray();
        }

        /// <summary>
        /// app is matched by its visible text through Harness.Node, but tool goes through the
        /// collection's string indexer, which looks nodes up by Name. Callers therefore pass
        /// lowercase keys such as "spelling", not labels.
        /// </summary>
        static void Choose(OrfoSetupForm form, string app, string tool, string language)
        {
            TreeNode node = Harness.Node(form.treeApplications, app);
            // The product is selected before its child, as a click on the tool would follow one on
            // the product.
            form.treeApplications.SelectedNode = node;
            form.treeApplications.SelectedNode = node.Nodes[tool];
            form.comboBoxLanguages.SelectedItem = language;
        }

        [Fact]
        public void TreeListsProductsByNameWithTheirToolsAndStates()
        {
            using (OrfoSetupForm form = Harness.Open(f => f.tabPage2))
            {
                // Outlook has no Spelling key and is left out; the spell checker host is added.
                Assert.Equal(new[] { "Microsoft Office Word 2016", "ORFO Editor", "ORFO Speller", "Windows Spell Checker" }, Texts(form.treeApplications.Nodes));
                TreeNode word = form.treeApplications.Nodes[0];
                Assert.Equal(new[] { "Spelling", "Grammar", "Hyphenation", "Thesaurus" }, Texts(word.Nodes));
                // Russian is shown: attached spelling and detachable grammar 0, attached
                // non-detachable hyphenation 1, detached non-detachable thesaurus 5.
                Assert.Equal(new[] { 0, 0, 1, 5 }, Images(word));
                // The standalone speller offers only two tools, so its list differs from the four
                // of the first product.
                Assert.Equal(new[] { "Spelling", "Hyphenation" }, Texts(Harness.Node(form.treeApplications, "ORFO Speller").Nodes));
            }
        }

        [Fact]
        public void SuiteEditorToolsAreLockedAttached()
        {
            using (OrfoSetupForm form = Harness.Open(f => f.tabPage2))
            {
                // Both editor tools show index 1. A click on the state image is expected to leave
                // that index unchanged, unlike the grammar tool in
                // ClickingAStateImageDetachesTheToolOnOk.
                Choose(form, "ORFO Editor", "spelling", "Russian");
                TreeNode spelling = form.treeApplications.SelectedNode;
                Assert.Equal(new[] { 1, 1 }, Images(spelling.Parent));
                // ClickStateImage raises a mouse click 8 pixels left of the label, where the state
                // image sits.
                Harness.ClickStateImage(spelling);
                Assert.Equal(1, spelling.ImageIndex);
            }
        }

        [Fact]
        public void SpellingOptionsOfTheChosenLanguageAreShownAndStored()
        {
            // The snapshot is taken before the form opens, so what is restored is the registry the
            // form read at start.
            using (new RegistrySnapshot())
            using (OrfoSetupForm form = Harness.Open(f => f.tabPage2))
            {
                // Each Choose switches the language, and the checks that follow read the options
                // loaded for it. German shows its own group and hides the Russian one.
                Choose(form, "Microsoft Office Word 2016", "spelling", "German");
                Assert.True(form.groupBoxGermanOnly.Visible);
                Assert.False(form.groupBoxRussianOnly.Visible);
                Assert.True(form.radioPostReform.Checked);
                Choose(form, "Microsoft Office Word 2016", "spelling", "Ukrainian");
                Assert.True(form.radioMSOffice.Checked);
                Assert.Equal("English (UK)", form.comboBoxOrigLid.SelectedItem);
                Assert.False(form.checkBoxLearning.Checked);
                Choose(form, "Microsoft Office Word 2016", "spelling", "Russian");
                Assert.True(form.groupBoxRussianOnly.Visible);
                Assert.True(form.checkBoxYo.Checked);
                Assert.True(form.radioMarkUnknown.Checked);
                Assert.True(form.checkBoxLearning.Checked);

                // Only the Russian options are edited here. Ukrainian's Action is still expected
                // to be 2 afterwards, so the edits must not reach another language's key.
                form.radioAlwaysSkip.Checked = true;
                form.checkBoxYo.Checked = false;
                form.checkBoxLearning.Checked = false;
                form.button1.PerformClick();
                // Registry.GetValue returns a DWORD as a boxed int, so these compare ints. A value
                // stored as a string would fail.
                Assert.Equal(0, Registry.GetValue(Word + @"Spelling\1049", "Action", null));
                Assert.Equal(0, Registry.GetValue(Word + @"Spelling\1049", "StrictYo", null));
                Assert.Equal(0, Registry.GetValue(Word + @"Spelling\1049", "Learning", null));
                Assert.Equal(2, Registry.GetValue(Word + @"Spelling\1058", "Action", null));
            }
        }

        [Fact]
        public void ALanguageChosenOutOfLangCodesOrderIsTheOneEdited()
        {
            using (new RegistrySnapshot())
            using (OrfoSetupForm form = Harness.Open(f => f.tabPage2))
            {
                // The speller has Russian and English (US): English is the box's second entry,
                // and Ukrainian the second of langCodes.
                Choose(form, "ORFO Speller", "spelling", "English (US)");
                // For English (US) under the speller, both action radios are expected to be
                // disabled.
                Assert.False(form.radioMarkUnknown.Enabled || form.radioAlwaysSkip.Enabled);
                form.checkBoxLearning.Checked = true;
                form.button1.PerformClick();
                string speller = Harness.Orfo + @"Products\orfstdsp\16.0\Spelling\";
                // Had the box's second entry been mapped by position through langCodes, Learning
                // would have landed under 1058 instead of 1033.
                Assert.Equal(1, Registry.GetValue(speller + "1033", "Learning", null));
                Assert.Equal(0, Registry.GetValue(speller + "1049", "Learning", null));
            }
        }

        [Fact]
        public void HyphenationOptionsAreShownAndStoredUnderTheProductsKey()
        {
            using (new RegistrySnapshot())
            using (OrfoSetupForm form = Harness.Open(f => f.tabPage2))
            {
                Choose(form, "Microsoft Office Word 2016", "hyphenation", "Russian");
                // groupBoxHyphOptions and comboBoxHyphQuality are read through Harness.Get, which
                // finds non-public instance fields by name.
                Assert.True(Harness.Get<GroupBox>(form, "groupBoxHyphOptions").Visible);
                Assert.True(form.radioHyphMSModule.Checked);
                Assert.Equal("English (UK)", form.comboBoxHyphOrigLID.SelectedItem);
                // The standalone speller keeps its hyphenation under Hyphenate.
                Choose(form, "ORFO Speller", "hyphenation", "Russian");
                Assert.True(form.radioHyphAlwaysSkip.Checked);
                Assert.Equal("English (Australia)", form.comboBoxHyphOrigLID.SelectedItem);
                Assert.Equal(1, Harness.Get<ComboBox>(form, "comboBoxHyphQuality").SelectedIndex);

                // Quality index 0 is expected to be stored as 1, and the first language entry as
                // Original LID 0x0409, the code for English (US). The first product keeps its
                // Quality of 2.
                Harness.Get<ComboBox>(form, "comboBoxHyphQuality").SelectedIndex = 0;
                form.comboBoxHyphOrigLID.SelectedIndex = 0;
                form.button1.PerformClick();
                string speller = Harness.Orfo + @"Products\orfstdsp\16.0\Hyphenate\1049";
                Assert.Equal(1, Registry.GetValue(speller, "Quality", null));
                Assert.Equal(0x0409, Registry.GetValue(speller, "Original LID", null));
                Assert.Equal(2, Registry.GetValue(Word + @"Hyphenation\1049", "Quality", null));
            }
        }

        [Fact]
        public void ClickingAStateImageDetachesTheToolOnOk()
        {
            using (new RegistrySnapshot())
            using (OrfoSetupForm form = Harness.Open(f => f.tabPage2))
            {
                // The grammar node is looked up by its key, so this does not depend on the label's
                // language.
                TreeNode grammar = form.treeApplications.Nodes[0].Nodes["grammar"];
                Harness.ClickStateImage(grammar);
                Assert.Equal(2, grammar.ImageIndex);
                form.button1.PerformClick();
                Assert.Equal(0, Registry.GetValue(Word + @"Grammar\1049", "Attached", null));
            }
        }

        [Fact]
        public void GermanSpellingSetIsCopiedOverTheActiveDictionaryOnOk()
        {
            // RegistrySnapshot restores only registry values, so the finally block copies the _new
            // file back over the active dictionary even when an assertion fails.
            string dir = Harness.ProgramDir + "/";
            try
            {
                using (OrfoSetupForm form = Harness.Open(f => f.tabPage2))
                {
                    Choose(form, "Microsoft Office Word 2016", "spelling", "German");
                    form.radioPreReform.Checked = true;
                    // The snapshot covers just the OK press, and undoes only what OK writes to the
                    // registry.
                    using (new RegistrySnapshot())
                        form.button1.PerformClick();
                }
                // With pre-reform spelling chosen, OK is expected to leave the active dictionary
                // identical to the _old copy.
                Assert.Equal(System.IO.File.ReadAllText(dir + "spdenorm_old.lex"), System.IO.File.ReadAllText(dir + "spdenorm.lex"));
            }
            finally
            {
                System.IO.File.Copy(dir + "spdenorm_new.lex", dir + "spdenorm.lex", true);
            }
        }
    }
}
