/*
 * Tests the LogException web-service client against a local HTTP service that is started for each
 * test. The constructor picks a free loopback port and starts the service there, Dispose stops it,
 * and each test points the client's Url at the LogException.asmx path. The service's Messages list
 * records what arrived, so the tests compare sent fields with received ones.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LogService;
using Veltevik.Windows.UserControls.com.synoza.www;
using Xunit;

namespace Veltevik.Tests
{
    public class LogExceptionTests : IDisposable
    {
        private readonly LogServiceStandIn service = new LogServiceStandIn();
        private readonly string url;

        public LogExceptionTests()
        {
            string prefix = "http://127.0.0.1:" + FreePort() + "/";
            service.Start(prefix);
            url = prefix + "LogException.asmx";
        }

        public void Dispose()
        {
            service.Stop();
        }

        private static int FreePort()
        {
            // Binding to port 0 lets the OS choose an unused port; the test reads that port back
            // and releases it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        [Fact]
        public void LogMessageIsRecordedAsSent()
        {
            LogException client = new LogException();
            client.Url = url;
            // The arguments contain XML-special characters (<, &, quotes) to check that they
            // arrive unchanged.
            Assert.True(client.LogMessage("app <1>", "error & \"cause\"", "user message"));
            string[] message = Assert.Single(service.Messages);
            Assert.Equal(new[] { "app <1>", "error & \"cause\"", "user message" }, message);
        }

        [Fact]
        public void LogMessageAsyncRaisesCompleted()
        {
            LogException client = new LogException();
            client.Url = url;
            LogMessageCompletedEventArgs completed = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // The async call returns before it completes, so the handler keeps the args and
            // signals the event; the 10-second wait bounds a call that never finishes.
            client.LogMessageCompleted += (sender, e) => { completed = e; done.Set(); };
            client.LogMessageAsync("app", "async error", "user");
            Assert.True(done.WaitOne(10000));
            Assert.Null(completed.Error);
            Assert.True(completed.Result);
            Assert.Equal("async error", Assert.Single(service.Messages)[1]);
        }

        [Fact]
        public void LogMessageWithNothingListeningThrowsWebException()
        {
            LogException client = new LogException();
            // A newly freed port with nothing bound refuses the connection, which surfaces as
            // WebException.
            client.Url = "http://127.0.0.1:" + FreePort() + "/LogException.asmx";
            Assert.Throws<WebException>(() => client.LogMessage("app", "error", "user"));
        }
    }
}
