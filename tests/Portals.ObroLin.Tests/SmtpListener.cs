/*
 * Runs a minimal SMTP server on loopback for tests. The constructor starts listening on a port
 * chosen by the OS and launches a background accept loop. That loop serves one client at a time,
 * answers its commands and queues each completed message into Messages for the test to take.
 * Dispose stops the listener, which makes the pending accept fail and ends the loop.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Portals.ObroLin.Tests
{
    // A TcpListener on 127.0.0.1 that speaks enough SMTP to take messages, one connection at a time.
    public class SmtpListener : IDisposable
    {
        /// <summary>
        /// Port 0 asks the OS for a free port; read the actual port through Port.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);

        public SmtpListener()
        {
            _listener.Start();
            // The constructor returns without waiting, so the loop runs alongside the test.
            Task.Run(AcceptAsync);
        }

        public int Port => ((IPEndPoint) _listener.LocalEndpoint).Port;

        public BlockingCollection<ReceivedMessage> Messages { get; } = new BlockingCollection<ReceivedMessage>();

        private async Task AcceptAsync()
        {
            while (true)
            {
                TcpClient client;
                // After Dispose stops the listener, the accept throws, and returning here ends the
                // loop.
                try { client = await _listener.AcceptTcpClientAsync(); }
                catch (Exception) { return; }

                using (client)
                using (var stream = client.GetStream())
                using (var reader = new StreamReader(stream, Encoding.ASCII))
                using (var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
                {
                    // Each conversation is awaited before the next accept, so a second client
                    // waits until the first quits or disconnects.
                    await Converse(reader, writer);
                }
            }
        }

        private async Task Converse(StreamReader reader, StreamWriter writer)
        {
            var message = new ReceivedMessage();
            await writer.WriteLineAsync("220 localhost");
            string line;
            while ((line = await reader.ReadLineAsync()) != null)
            {
                // Commands are matched on an upper-cased copy, but addresses are cut from the
                // original line to keep their case; "mail from: <a@b>" gives From "<a@b>".
                var command = line.ToUpperInvariant();
                if (command.StartsWith("EHLO") || command.StartsWith("HELO")) await writer.WriteLineAsync("250 localhost");
                else if (command.StartsWith("MAIL FROM:")) { message.From = line.Substring(10).Trim(); await writer.WriteLineAsync("250 OK"); }
                else if (command.StartsWith("RCPT TO:")) { message.Recipients.Add(line.Substring(8).Trim()); await writer.WriteLineAsync("250 OK"); }
                else if (command == "DATA")
                {
                    await writer.WriteLineAsync("354 End data with <CR><LF>.<CR><LF>");
                    var data = new StringBuilder();
                    while ((line = await reader.ReadLineAsync()) != null && line != ".") data.AppendLine(line);
                    message.Data = data.ToString();
                    Messages.Add(message);
                    // A new message is started so a later transaction on the same connection does
                    // not add to the queued one.
                    message = new ReceivedMessage();
                    await writer.WriteLineAsync("250 OK");
                }
                else if (command == "QUIT") { await writer.WriteLineAsync("221 Bye"); return; }
                else await writer.WriteLineAsync("250 OK");
            }
        }

        public void Dispose() => _listener.Stop();

        public class ReceivedMessage
        {
            public string From { get; set; }
            /// <summary>
            /// ConcurrentBag does not keep insertion order, so tests should not rely on recipient
            /// order.
            /// </summary>
            public ConcurrentBag<string> Recipients { get; } = new ConcurrentBag<string>();
            public string Data { get; set; }
        }
    }
}
