/*
 * Starts the site once for the test collection and waits until it answers, then gives the tests an
 * HttpClient and a multipart Post helper, and stops the site when xUnit disposes the fixture after
 * the collection's last test class.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace EAFUpload.Tests
{
    // The site as the README starts it (start.sh), on a port of its own, for every test class of the collection.
    public class Site : IDisposable
    {
        public readonly string Root;
        public readonly string UploadedFiles;
        public readonly HttpClient Http;
        private readonly Process start;

        public Site()
        {
            Root = AppContext.BaseDirectory;
            // Walks up from the test binary folder to the first folder holding start.sh, which is
            // the repository root.
            while (!File.Exists(Path.Combine(Root, "start.sh")))
                Root = Path.GetDirectoryName(Root.TrimEnd('/'));
            UploadedFiles = Path.Combine(Root, "src", "UploadedFiles");

            // Binding port 0 lets the system pick a free port, and the listener is stopped at once
            // so the site can take that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            start = Process.Start(new ProcessStartInfo("bash", $"start.sh {port}") { WorkingDirectory = Root });
            Http = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{port}/"), Timeout = TimeSpan.FromMinutes(2) };
            // Polls the home page every 500 ms; a refused connection surfaces as an
            // AggregateException from Result and is retried until the process exits or three
            // minutes pass.
            for (var deadline = DateTime.Now.AddMinutes(3); ; Thread.Sleep(500))
            {
                try
                {
                    if (Http.GetAsync("").Result.StatusCode == HttpStatusCode.OK)
                        break;
                }
                catch (AggregateException) { }
                if (start.HasExited || DateTime.Now > deadline)
                    throw new TimeoutException("The site did not start.");
            }
        }

        public async Task<string> Post(string page, string fileName, byte[] bytes, params (string Name, string Value)[] fields)
        {
            var form = new MultipartFormDataContent();
            foreach (var (name, value) in fields)
                form.Add(new StringContent(value), name);
            // A null file name sends only the fields, for the tests that post without a file.
            if (fileName != null)
                form.Add(new ByteArrayContent(bytes), "file", fileName);
            return await (await Http.PostAsync(page, form)).Content.ReadAsStringAsync();
        }

        public void Dispose()
        {
            Process.Start("kill", $"-TERM {start.Id}").WaitForExit();
            start.WaitForExit();
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site> { }
}
