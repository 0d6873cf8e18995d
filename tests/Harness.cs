using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OrfoSetup2.Tests
{
    /// <summary>
    /// Drives OrfoSetupForm as a user would: built as Program builds it, through its controls and
    /// the handlers the Designer wires, with the stand-ins from stubs/ in the program folder.
    /// </summary>
    static class Harness
    {
        public static readonly string ProgramDir = Path.GetDirectoryName(Application.ExecutablePath);
        public const string Orfo = @"HKEY_LOCAL_MACHINE\SOFTWARE\Renrilix\Orfo\16.0\";
        public const string User = @"HKEY_LOCAL_MACHINE\SOFTWARE\Renrilix\User\Orfo";

        /// <summary>Opens the window, on the tab that tab picks if one is given.</summary>
        public static OrfoSetupForm Open(Func<OrfoSetupForm, TabPage> tab = null)
        {
            OrfoSetupForm form = new OrfoSetupForm();
            form.Show();
            if (tab != null)
                form.tabControl1.SelectedTab = tab(form);
            Application.DoEvents();
            return form;
        }

        /// <summary>Raises a control's protected On... method, as the control does on input.</summary>
        public static void Raise(object control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null,
                new Type[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        public static void ClickLink(LinkLabel link)
        {
            Raise(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
        }

        /// <summary>A click on the state image, just left of the node's label.</summary>
        public static void ClickStateImage(TreeNode node)
        {
            Raise(node.TreeView, "OnNodeMouseClick",
                new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, node.Bounds.X - 8, node.Bounds.Y + 2));
        }

        public static TreeNode Node(TreeView tree, string text)
        {
            foreach (TreeNode node in tree.Nodes)
                if (node.Text == text)
                    return node;
            throw new ArgumentException(text);
        }

        /// <summary>
        /// Runs act while a timer hands every modal dialog that opens to answer; returns the
        /// captions of the dialogs seen.
        /// </summary>
        public static List<string> WithDialogs(Action act, Action<Form> answer)
        {
            List<string> captions = new List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().ToList())
                    if (dialog.Modal && dialog.Visible)
                    {
                        captions.Add(Describe(dialog));
                        answer(dialog);
                    }
            };
            timer.Start();
            try
            {
                act();
            }
            finally
            {
                timer.Dispose();
            }
            return captions;
        }

        /// <summary>A dialog's caption and, for a message box, its text.</summary>
        static string Describe(Form dialog)
        {
            // Mono's MessageBoxForm keeps the text in a field of its own.
            FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return dialog.Text + " | " + (text == null ? "" : text.GetValue(dialog));
        }

        [DllImport("libc")]
        static extern int dup(int fd);
        [DllImport("libc")]
        static extern int dup2(int fd, int to);
        [DllImport("libc")]
        static extern int close(int fd);

        /// <summary>
        /// Runs act with this process's standard output, which the stand-ins and the programs it
        /// starts write to, sent to a file; waits up to 20 s for expected to show there.
        /// </summary>
        public static string StandardOutput(Action act, string expected)
        {
            string file = Path.GetTempFileName();
            Console.Out.Flush();
            int saved = dup(1);
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
            {
                dup2((int)stream.SafeFileHandle.DangerousGetHandle(), 1);
                try
                {
                    act();
                    for (int i = 0; i < 100 && !File.ReadAllText(file).Contains(expected); i++)
                        Thread.Sleep(200);
                }
                finally
                {
                    dup2(saved, 1);
                    close(saved);
                }
            }
            return File.ReadAllText(file);
        }

        /// <summary>
        /// Starts this test program in a child process on a copy of the program folder, as the
        /// start-up kills its own process when it fails; returns what the child printed and logged.
        /// </summary>
        public static string Child(Action<string, string> prepare)
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string registry = Path.Combine(dir, "registry");
            Copy(ProgramDir, dir);
            Copy(Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH"), registry);
            prepare(dir, registry);
            ProcessStartInfo start = new ProcessStartInfo("mono", Path.Combine(dir, "OrfoSetup2.Tests.exe"))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = dir
            };
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
            using (Process child = Process.Start(start))
            {
                string output = child.StandardOutput.ReadToEnd();
                child.WaitForExit();
                string log = Path.Combine(dir, "message.log");
                if (File.Exists(log))
                    output += File.ReadAllText(log);
                Directory.Delete(dir, true);
                return output + "exit " + child.ExitCode;
            }
        }

        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from))
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        /// <summary>The child's side of Child: opens the form and prints what it shows.</summary>
        static void Main()
        {
            WithDialogs(delegate
            {
                OrfoSetupForm form = new OrfoSetupForm();
                Console.WriteLine("opened: " + form.Text);
                foreach (TreeNode node in form.treeApplications.Nodes[0].Nodes)
                    Console.WriteLine("tool: " + node.Text);
            }, dialog =>
            {
                // Printed at once: after a failed start the form kills its process.
                Console.WriteLine("dialog: " + Describe(dialog));
                Console.Out.Flush();
                dialog.Close();
            });
        }
    }

    /// <summary>
    /// Takes the suite's registry keys as they are and puts them back on Dispose, so that a test
    /// that presses OK leaves the next one the installer's registry.
    /// </summary>
    sealed class RegistrySnapshot : IDisposable
    {
        readonly Dictionary<string, Dictionary<string, object>> keys = new Dictionary<string, Dictionary<string, object>>();

        public RegistrySnapshot()
        {
            Take(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Renrilix"));
        }

        void Take(RegistryKey key)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            foreach (string name in key.GetValueNames())
                values[name] = key.GetValue(name);
            keys[key.Name.ToLower()] = values;
            foreach (string sub in key.GetSubKeyNames())
                using (RegistryKey subKey = key.OpenSubKey(sub))
                    Take(subKey);
        }

        public void Dispose()
        {
            Restore(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Renrilix", true));
        }

        void Restore(RegistryKey key)
        {
            Dictionary<string, object> values = keys[key.Name.ToLower()];
            foreach (string name in key.GetValueNames())
                if (!values.ContainsKey(name))
                    key.DeleteValue(name);
            foreach (KeyValuePair<string, object> value in values)
                key.SetValue(value.Key, value.Value);
            foreach (string sub in key.GetSubKeyNames())
            {
                if (keys.ContainsKey((key.Name + "\\" + sub).ToLower()))
                    using (RegistryKey subKey = key.OpenSubKey(sub, true))
                        Restore(subKey);
                else
                    key.DeleteSubKeyTree(sub);
            }
        }
    }
}
