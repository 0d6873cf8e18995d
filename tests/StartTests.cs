/*
 * Tests what the form takes from setup32.inf at start: its title and name, the interface language,
 * and how a failed start ends. Changed starts run through Harness.Child in a separate process, on
 * copies of the program folder and registry, because a failed start ends its own process. Lines
 * beginning opened:, tool: and dialog: are what the child prints.
 */
using System.IO;
using Xunit;

namespace OrfoSetup2.Tests
{
    public class StartTests
    {
        [Fact]
        public void TitleAndNameCarryTheNameFromSetupInf()
        {
            using (OrfoSetupForm form = Harness.Open())
            {
                Assert.Equal("ORFO Ultimate 2016 Setup", form.Text);
                Assert.Equal("ORFO Ultimate 2016", form.labelOrfoName.Text);
            }
            // The name on the last line with no line break after it.
            string output = Harness.Child((dir, registry) =>
                File.WriteAllText(Path.Combine(dir, "setup32.inf"), "[SETUP]\r\n[APP_NAME]\r\nNAME=ORFO Home 2016"));
            // The name is expected to be read even from a last line with no line break after it.
            Assert.Contains("opened: ORFO Home 2016 Setup", output);
        }

        [Fact]
        public void RussianInterfaceLanguageGivesRussianToolNames()
        {
            string output = Harness.Child((dir, registry) =>
                File.WriteAllText(Path.Combine(dir, "setup32.inf"), "[SETUP]\r\n[APP_NAME]\r\nNAME=ORFO 2016\r\n[INTERFACE LANGUAGE]\r\n1049=Russian\r\n"));
            // A 1049 entry under INTERFACE LANGUAGE gives the tools Russian labels.
            Assert.Contains("tool: Орфография", output);
            Assert.Contains("tool: Расстановка переносов", output);
        }

        [Fact]
        public void StartWithoutProductsShowsItsMessageAndEnds()
        {
            // The products key is deleted from the copied registry only. The checks expect the
            // error dialog and the log line, no opened line, and a non-zero exit code.
            string output = Harness.Child((dir, registry) =>
                Directory.Delete(Path.Combine(registry, "LocalMachine/software/renrilix/orfo/16.0/products"), true));
            Assert.Contains("dialog: Orfo Setup | Program initialization error!", output);
            Assert.Contains("INI parsing error!", output);
            Assert.DoesNotContain("opened", output);
            Assert.DoesNotContain("exit 0", output);
        }
    }
}
