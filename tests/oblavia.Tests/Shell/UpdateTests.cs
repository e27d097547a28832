/*
 * Tests frmUpdate's update check against a one-request HTTP server on the loopback address, whose
 * reply is an installer URL under the same prefix. Check points the shared updateUrl setting at
 * that server and runs the check, plus an optional callback while the form is still open. It then
 * restores the setting and closes the server whether or not the check throws.
 */
using System;
using System.Net;
using System.Reflection;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using oblavia.DraleZo;
using Xunit;

namespace oblavia.Tests.Shell
{
    // The tests that save the program's settings run one at a time (the settings file is shared).
    [Collection("Shell settings")]
    public class UpdateTests
    {
        /// <summary>
        /// serves currentversion.txt naming the installer on 127.0.0.1 and asks frmUpdate
        /// whether it is newer than the program (version 1.0.0.0); then, while it still serves, runs then
        /// </summary>
        private static bool Check(string installer, Action<frmUpdate> then = null)
        {
            // Binding to port 0 makes the system pick a free port; the listener is stopped at once
            // so HttpListener can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            string prefix = "http://127.0.0.1:" + port + "/";
            HttpListener server = new HttpListener();
            server.Prefixes.Add(prefix);
            server.Start();
            Thread serve = new Thread(() =>
            {
                HttpListenerContext ctx = server.GetContext();
                byte[] body = Encoding.ASCII.GetBytes(prefix + installer);
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            });
            // If no request ever comes and GetContext keeps blocking, a background thread does not
            // hold the test process open.
            serve.IsBackground = true;
            serve.Start();

            string address = DraleZo.Properties.Settings.Default.updateUrl;
            DraleZo.Properties.Settings.Default.updateUrl = prefix + "currentversion.txt";
            try
            {
                using (frmUpdate update = new frmUpdate())
                {
                    bool available = update.CheckNewUpdates();
                    if (then != null)
                        then(update);
                    return available;
                }
            }
            finally
            {
                // Putting the saved URL back stops the change from reaching other tests in the
                // shared-settings collection.
                DraleZo.Properties.Settings.Default.updateUrl = address;
                server.Close();
            }
        }

        [Fact]
        public void NewerPartOfTheVersionMeansAnUpdate()
        {
            Assert.True(Check("Setup-1.0.0.1.exe"));
            Assert.True(Check("Setup-1.2.0.0.exe"));
            Assert.False(Check("Setup-1.0.0.0.exe"));
            // an older major version wins over a newer minor one
            Assert.False(Check("Setup-0.9.9.9.exe"));
        }

        [Fact]
        public void AnInstallerNamedOverHttpIsNotDownloaded()
        {
            Assert.True(Check("Setup-1.0.0.1.exe", update =>
            {
                // The handler is private, so reflection calls it with a null sender.
                typeof(frmUpdate).GetMethod("btnDownload_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(update, new object[] { null, EventArgs.Empty });
                Assert.Equal(DialogResult.Abort, update.DialogResult);
            }));
        }
    }
}
