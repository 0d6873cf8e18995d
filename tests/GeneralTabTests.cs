/*
 * Tests the general tab the form opens on: the version and last-update labels, the key link flow,
 * auto-update, Cancel, starting the updater and the manual, and the reply to a session-end query.
 * The labels come from version.txt in the program folder, and the key and auto-update flag from
 * the user key at Harness.User. Only the OK test holds a RegistrySnapshot. The others either
 * cancel or expect nothing to be written.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace OrfoSetup2.Tests
{
    public class GeneralTabTests
    {
        [Fact]
        public void VersionLineAndLastUpdateComeFromVersionTxt()
        {
            using (OrfoSetupForm form = Harness.Open())
            {
                // The platform suffix follows pointer size: 4 bytes gives x86, anything else x64.
                Assert.Equal("16.0.2024, Ultimate (" + (IntPtr.Size == 4 ? "x86" : "x64") + ")", form.labelVersion.Text);
                // The expected text is the file's write time formatted with the current culture's
                // default ToString.
                Assert.Equal(File.GetLastWriteTime(Path.Combine(Harness.ProgramDir, "version.txt")).ToString(), form.labelLastUpdate.Text);
            }
        }

        [Fact]
        public void MissingVersionTxtGivesTheFallbackDate()
        {
            string version = Path.Combine(Harness.ProgramDir, "version.txt");
            // The file is moved back in finally, so later tests still find it.
            File.Move(version, version + ".away");
            try
            {
                using (OrfoSetupForm form = Harness.Open())
                    Assert.Equal("7.11.1917", form.labelLastUpdate.Text);
            }
            finally
            {
                File.Move(version + ".away", version);
            }
        }

        [Fact]
        public void StoredKeyIsShownAndMarkedInvalid()
        {
            using (OrfoSetupForm form = Harness.Open())
            {
                Assert.Equal("RNX16-ULT-0000-0000", form.keyTextBox.Text);
                Assert.Equal("invalid", form.labelKeyValid.Text);
            }
        }

        [Fact]
        public void ChangedKeyIsRefusedAndNotStored()
        {
            using (OrfoSetupForm form = Harness.Open())
            {
                // The key box becomes editable only after the Show link is clicked.
                Harness.ClickLink(form.linkLabelShow);
                Assert.True(form.keyTextBox.Enabled);
                form.keyTextBox.Text = "RNX16-ULT-1234-5678";
                // The timer closes the refusal message box; its caption and text come back as one
                // string.
                var dialogs = Harness.WithDialogs(() => Harness.ClickLink(form.linkLabelChange), dialog => dialog.Close());
                Assert.Equal(new[] { form.Text + " | The key is invalid or expired!" }, dialogs);
                Assert.Equal("RNX16-ULT-0000-0000", Registry.GetValue(Harness.User, "SN", null));
            }
        }

        [Fact]
        public void BlankKeyIsIgnored()
        {
            using (OrfoSetupForm form = Harness.Open())
            {
                Harness.ClickLink(form.linkLabelShow);
                // A whitespace-only key brings no dialog, stores nothing and leaves the Change
                // link enabled.
                form.keyTextBox.Text = "   ";
                Assert.Empty(Harness.WithDialogs(() => Harness.ClickLink(form.linkLabelChange), dialog => dialog.Close()));
                Assert.Equal("RNX16-ULT-0000-0000", Registry.GetValue(Harness.User, "SN", null));
                Assert.True(form.linkLabelChange.Enabled);
            }
        }

        [Fact]
        public void AutoUpdateIsReadAndWrittenBackOnOk()
        {
            using (new RegistrySnapshot())
            using (OrfoSetupForm form = Harness.Open())
            {
                Assert.True(form.checkBoxAutoUpdate.Checked);
                form.checkBoxAutoUpdate.Checked = false;
                form.button1.PerformClick();
                Assert.Equal(0, Registry.GetValue(Harness.User, "AutoUpdate", null));
            }
        }

        [Fact]
        public void CancelClosesWithoutWriting()
        {
            using (OrfoSetupForm form = Harness.Open())
            {
                form.checkBoxAutoUpdate.Checked = false;
                form.button2.PerformClick();
                // Cancel hides the form, and AutoUpdate keeps its stored 1 because nothing is
                // written.
                Assert.False(form.Visible);
                Assert.Equal(1, Registry.GetValue(Harness.User, "AutoUpdate", null));
            }
        }

        [Fact]
        public void UpdateNowStartsTheUpdater()
        {
            using (OrfoSetupForm form = Harness.Open())
            {
                // The updater runs as its own process sharing standard output; the test waits up
                // to 20 s for its line.
                string output = Harness.StandardOutput(() => form.button3.PerformClick(), "OrfoUpdate: started");
                Assert.Contains("OrfoUpdate: started " + Harness.ProgramDir + "\\OrfoUpdate.exe", output);
            }
        }

        [Fact]
        public void F1OpensTheManual()
        {
            using (OrfoSetupForm form = Harness.Open())
            {
                // F1 is delivered through the protected OnKeyDown, as a key press would reach it.
                string output = Harness.StandardOutput(() => Harness.Raise(form, "OnKeyDown", new KeyEventArgs(Keys.F1)), "Manual.chm: opened");
                Assert.Contains("Manual.chm: opened " + Path.Combine(Harness.ProgramDir, "Manual.chm"), output);
            }
        }

        [Fact]
        public void SessionEndIsAnsweredAfterRegisteringTheRestart()
        {
            using (OrfoSetupForm form = Harness.Open())
            {
                // Message is a struct, so it is passed inside an array. The Result that WndProc
                // sets can then be read back from message[0]. A result of 1 answers the query with
                // TRUE.
                object[] message = { Message.Create(form.Handle, OrfoSetupForm.WM_QUERYENDSESSION, IntPtr.Zero, IntPtr.Zero) };
                typeof(OrfoSetupForm).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, message);
                Assert.Equal((IntPtr)1, ((Message)message[0]).Result);
            }
        }
    }
}
