/*
 * Starts the BitbucketApi server as a child dotnet process and blocks until its console output
 * reports that it is listening. Dispose kills its process tree. Tests build clients from Root plus
 * a version path, and Authenticated wraps AuthenticatedHttpClientHandler around a fixed token.
 */
namespace BitbucKit.Net.Tests
{
    using System;
    using System.Diagnostics;
    using System.Net;
    using System.Net.Http;
    using System.Net.Sockets;
    using System.Threading.Tasks;

    /// <summary>
    ///     Runs the stand-in Bitbucket API (stubs/BitbucketApi) as a real process on a free loopback port.
    /// </summary>
    public sealed class StandInServer : IDisposable
    {
        private readonly Process process;

        public StandInServer()
        {
            // Binding port 0 makes the OS choose a free port. Stopping the listener releases the
            // port so the child process can bind it through --urls.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Root = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            // BitbucketApi.dll is resolved from the test output folder. Standard output is
            // redirected so the startup line can be watched.
            process = Process.Start(new ProcessStartInfo("dotnet", "BitbucketApi.dll --urls " + Root)
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardOutput = true,
            });
            var listening = new TaskCompletionSource();
            // ASP.NET Core logs "Now listening on" once the server is bound. TrySetResult also
            // copes with that line appearing more than once.
            process.OutputDataReceived += (_, line) =>
            {
                if (line.Data?.Contains("Now listening on") == true)
                    listening.TrySetResult();
            };
            process.BeginOutputReadLine();
            // Blocks for up to 60 seconds. If the line never appears, the constructor fails with
            // TimeoutException.
            if (!listening.Task.Wait(TimeSpan.FromSeconds(60)))
                throw new TimeoutException("The stand-in Bitbucket API did not start");
        }

        public string Root { get; }

        /// <summary>
        /// A null token makes the provider return a null tuple instead of a scheme and token pair.
        /// </summary>
        public static Func<Task<Tuple<string, string>>> Token(string token) =>
            () => Task.FromResult(token == null ? null : Tuple.Create("Bearer", token));

        public HttpClient Authenticated(string version, string token) =>
            new HttpClient(new BitbucKit.Net.Refit.AuthenticatedHttpClientHandler(Token(token)))
            {
                // version is appended as it is, so it must begin with a slash, as in /2.0.
                BaseAddress = new Uri(Root + version)
            };

        public void Dispose()
        {
            // Kill(true) ends the whole process tree, not only the dotnet host.
            process.Kill(true);
            process.Dispose();
        }
    }
}
