// Stand-in for the accounting program that part 004's components talk to: answers qbXML requests
// (POST of the request document, the response document back) over HTTP on loopback.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace QBServer {
	public partial class QBStandIn : IDisposable {
		readonly TcpListener listener;

		public QBStandIn(int port) {
			listener = new TcpListener(IPAddress.Loopback, port);
		}

		public string Url { get; private set; }

		public void Start() {
			listener.Start();
			Url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
			new Thread(AcceptLoop) { IsBackground = true }.Start();
		}

		public void Dispose() {
			listener.Stop();
		}

		/// <summary>Stores a record as if it had been added (ids, stamps and EditSequence given when absent).</summary>
		public void Put(string recordType, XElement ret) {
			lock (sync) Store(recordType, new XElement(ret), IsTxnType(recordType, ret));
		}

		static int Main(string[] args) {
			var server = new QBStandIn(args.Length > 0 ? int.Parse(args[0]) : 0);
			server.Start();
			Console.WriteLine("Listening on " + server.Url);
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}

		void AcceptLoop() {
			while (true) {
				TcpClient client;
				try {
					client = listener.AcceptTcpClient();
				} catch (Exception) {
					return;
				}
				new Thread(() => Serve(client)) { IsBackground = true }.Start();
			}
		}

		// Minimal HTTP/1.1: one request per connection, body by Content-Length, answer then close.
		void Serve(TcpClient client) {
			using (client)
			using (var stream = client.GetStream()) {
				try {
					var data = new MemoryStream();
					var buf = new byte[8192];
					int headEnd = -1;
					while (headEnd < 0) {
						int n = stream.Read(buf, 0, buf.Length);
						if (n <= 0) return;
						data.Write(buf, 0, n);
						headEnd = IndexOfBlankLine(data.GetBuffer(), (int)data.Length);
					}
					string[] head = Encoding.ASCII.GetString(data.GetBuffer(), 0, headEnd).Split(new[] { "\r\n" }, StringSplitOptions.None);
					int length = -1;
					bool expect = false;
					foreach (string line in head) {
						int colon = line.IndexOf(':');
						if (colon < 0) continue;
						string name = line.Substring(0, colon).Trim(), value = line.Substring(colon + 1).Trim();
						if (name.Equals("Content-Length", StringComparison.OrdinalIgnoreCase)) length = int.Parse(value);
						if (name.Equals("Expect", StringComparison.OrdinalIgnoreCase) && value.Equals("100-continue", StringComparison.OrdinalIgnoreCase)) expect = true;
					}
					if (!head[0].StartsWith("POST ", StringComparison.Ordinal)) {
						Answer(stream, "405 Method Not Allowed", null);
						return;
					}
					if (length < 0) {
						Answer(stream, "411 Length Required", null);
						return;
					}
					int bodyStart = headEnd + 4;
					if (expect && data.Length - bodyStart < length) {
						byte[] cont = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
						stream.Write(cont, 0, cont.Length);
					}
					while (data.Length - bodyStart < length) {
						int n = stream.Read(buf, 0, buf.Length);
						if (n <= 0) return;
						data.Write(buf, 0, n);
					}
					XDocument request;
					try {
						request = XDocument.Load(new MemoryStream(data.GetBuffer(), bodyStart, length));
					} catch (Exception) {
						request = null;
					}
					XDocument response = request == null ? null : Handle(request);
					if (response == null) {
						Answer(stream, "400 Bad Request", null);
						return;
					}
					Answer(stream, "200 OK", Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" + response.ToString()));
				} catch (IOException) {
				}
			}
		}

		static int IndexOfBlankLine(byte[] b, int count) {
			for (int i = 0; i + 3 < count; i++)
				if (b[i] == '\r' && b[i + 1] == '\n' && b[i + 2] == '\r' && b[i + 3] == '\n') return i;
			return -1;
		}

		static void Answer(Stream stream, string status, byte[] body) {
			body = body ?? new byte[0];
			byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: "
				+ body.Length + "\r\nConnection: close\r\n\r\n");
			stream.Write(head, 0, head.Length);
			stream.Write(body, 0, body.Length);
			stream.Flush();
		}
	}
}
