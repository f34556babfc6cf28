/*
 * Tests Read, Write and the port list of a form against a python3 process that runs radio.py on
 * the Link port. Each test gets its own process: the constructor starts it and waits for its first
 * output line, and Dispose ends it with SIGTERM. A test picks Link from the port menu before it
 * talks to the radio. One test freezes the process with SIGSTOP so that nothing answers, and then
 * resumes it.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Teltera;
using Xunit;

namespace RadioConfig.Tests
{
    /// <summary>Read, Write and the port probe against stubs/radio.py, on a link of the tests' own.</summary>
    public class RadioTests : IDisposable
    {
        const string Link = "/dev/ttyUSB97";
        readonly Process radio;

        public RadioTests()
        {
            // The folder of the test binaries is walked up one parent at a time until it holds
            // stubs/radio.py.
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(folder, "stubs", "radio.py"))) folder = Path.GetDirectoryName(folder);
            var start = new ProcessStartInfo("python3", Path.Combine(folder, "stubs", "radio.py") + " " + Link)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            radio = Process.Start(start);
            // ReadLine blocks until the script prints its first line, so no test starts before
            // then.
            radio.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            Signal("TERM");
            radio.WaitForExit();
        }

        void Signal(string name)
        {
            // Sends the named signal to the script's process with the kill command and waits for
            // kill to finish.
            Process.Start("kill", "-" + name + " " + radio.Id).WaitForExit();
        }

        /// <summary>
        /// Single throws unless exactly one menu item is named Link.
        /// </summary>
        static void PickRadioPort(MainForm form)
        {
            var port = form.Get<ToolStripDropDownButton>("toolStripDropDownButtonPort");
            port.DropDownItems.Cast<ToolStripItem>().Single(item => item.Text == Link).PerformClick();
        }

        [Fact]
        public void PortsAreListedLowestFirstAndTheRadiosTurnsTheIndicatorGreen()
        {
            using (var form = FormDriver.Start())
            {
                var ports = form.Get<ToolStripDropDownButton>("toolStripDropDownButtonPort").DropDownItems
                    .Cast<ToolStripItem>().Select(item => item.Text).ToArray();
                // Shorter names come first and equal lengths sort ordinally, so /dev/ttyUSB9 is
                // listed before /dev/ttyUSB10.
                Assert.Equal(ports.OrderBy(name => name.Length).ThenBy(name => name, StringComparer.Ordinal), ports);
                PickRadioPort(form);
                // The indicator counts as green when the pixel at (12, 12) has more green than
                // red.
                Color ball = ((Bitmap)form.Get<ToolStripStatusLabel>("toolStripStatusLabelPort").Image).GetPixel(12, 12);
                Assert.True(ball.G > ball.R);
            }
        }

        [Fact]
        public void WrittenChannelsAndSettingsAreReadBackByAFreshForm()
        {
            string[] written;
            using (var form = FormDriver.Start())
            {
                FormDriver.Fill(form);
                PickRadioPort(form);
                form.Call("GUItoCFG");
                // The snapshot is taken after a successful Write, so the second form, starting
                // fresh, must read back exactly these rows.
                Assert.True((bool)form.Call("WriteTRXcfg"));
                written = FormDriver.Shown(form);
            }
            using (var form = FormDriver.Start())
            {
                PickRadioPort(form);
                Assert.True((bool)form.Call("ReadTRXcfg"));
                form.Call("CFGtoGUI");
                Assert.Equal(written, FormDriver.Shown(form));
            }
        }

        [Fact]
        public void ReadAndWriteFailWhenTheRadioDoesNotAnswer()
        {
            using (var form = FormDriver.Start())
            {
                PickRadioPort(form);
                // A stopped process keeps the port open but answers nothing, so Read and Write
                // must give up and return false.
                Signal("STOP");
                try
                {
                    Assert.False((bool)form.Call("ReadTRXcfg"));
                    Assert.False((bool)form.Call("WriteTRXcfg"));
                }
                finally
                {
                    // A stopped process gets no SIGTERM until it is continued, so without CONT the
                    // WaitForExit in Dispose would never return.
                    Signal("CONT");
                }
            }
        }
    }
}
