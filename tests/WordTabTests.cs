/*
 * Two xUnit tests open the setup form through Harness.Open inside a RegistrySnapshot scope, click
 * button1 and read back values under the Wll key. With orfoaddin.dll present, the toolbar box
 * starts enabled and checked, and nine Attached flags become 1. With the DLL renamed away, the box
 * is off and Paradigm's flag becomes 0.
 */
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace OrfoSetup2.Tests
{
    public class WordTabTests
    {
        /// <summary>
        /// The trailing backslash lets a flag name be appended directly to form each subkey path.
        /// </summary>
        const string Wll = @"HKEY_LOCAL_MACHINE\SOFTWARE\Renrilix\Orfo Wll\";

        [Fact]
        public void ToolbarAndIntelYoAreShownAndAllFlagsWrittenOnOk()
        {
            using (new RegistrySnapshot())
            using (OrfoSetupForm form = Harness.Open())
            {
                Assert.True(form.checkBoxToolBarMS.Enabled);
                Assert.True(form.checkBoxToolBarMS.Checked);
                // The stored 30 is raised to the control's minimum.
                Assert.Equal(50m, Harness.Get<NumericUpDown>(form, "intelYoPercent").Value);
                form.button1.PerformClick();
                foreach (string flag in new[] { "Annotation", "Find", "Help", "Heritage", "HyphAll", "Manual", "Paradigm", "Setup", "Tutorial" })
                    Assert.Equal(1, Registry.GetValue(Wll + flag, "Attached", null));
                // The written Percent is the raised 50, not the stored 30.
                Assert.Equal(50, Registry.GetValue(Wll + "IntelYo", "Percent", null));
            }
        }

        [Fact]
        public void ToolbarIsOffWithoutTheAddin()
        {
            string addin = Path.Combine(Harness.ProgramDir, "orfoaddin.dll");
            // Renaming the DLL makes it absent while the form loads; the finally block moves it
            // back even when an assertion throws.
            File.Move(addin, addin + ".away");
            try
            {
                using (new RegistrySnapshot())
                using (OrfoSetupForm form = Harness.Open())
                {
                    Assert.False(form.checkBoxToolBarMS.Enabled);
                    Assert.False(form.checkBoxToolBarMS.Checked);
                    form.button1.PerformClick();
                    Assert.Equal(0, Registry.GetValue(Wll + "Paradigm", "Attached", null));
                }
            }
            finally
            {
                File.Move(addin + ".away", addin);
            }
        }
    }
}
