// SMTP stand-in for the tech-support mail relay that TechSupport.EmailUtils.SendEmail sends through.
// It listens on 127.0.0.1, offers STARTTLS with a self-signed certificate made at each start (only the public
// part is written, as smtp-standin.cer, to the mail folder once it listens), then AUTH LOGIN/PLAIN (any user: the relay's
// sign-in is not rebuilt), and writes each message it gets to the mail folder as an .eml file.
// Runs under Mono: mono SmtpServer.exe [port, default 2525] [mail folder, default "mail"]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using Mono.Security.X509;

namespace SmtpServer
{
	/// <summary>The SMTP stand-in.</summary>
	public static class Server
	{
		static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
		static int count;

		public static void Main(string[] args)
		{
			string folder = args.Length > 1 ? args[1] : "mail";
			int port = Start(args.Length > 0 ? int.Parse(args[0]) : 2525, folder);
			Console.WriteLine("SMTP stand-in on 127.0.0.1:" + port + ", writing messages to " + Path.GetFullPath(folder));
			Thread.Sleep(Timeout.Infinite);
		}

		/// <summary>Listens on 127.0.0.1:port (0 takes a free port) in the background, then writes smtp-standin.cer; returns the port.</summary>
		public static int Start(int port, string folder)
		{
			string certificateFile = Path.Combine(folder, "smtp-standin.cer");
			Directory.CreateDirectory(folder);
			File.Delete(certificateFile);
			X509Certificate2 certificate = MakeCertificate();
			var listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			File.WriteAllBytes(certificateFile, certificate.Export(X509ContentType.Cert));
			new Thread(() =>
			{
				while (true)
				{
					TcpClient client = listener.AcceptTcpClient();
					new Thread(() => Serve(client, folder, certificate)) { IsBackground = true }.Start();
				}
			}) { IsBackground = true }.Start();
			return ((IPEndPoint)listener.LocalEndpoint).Port;
		}

		/// <summary>A self-signed certificate for 127.0.0.1 with its private key, kept in memory only.</summary>
		static X509Certificate2 MakeCertificate()
		{
			var rsa = new RSACryptoServiceProvider(2048);
			var builder = new X509CertificateBuilder(3);
			builder.SerialNumber = BitConverter.GetBytes(Environment.TickCount & 0x7fffffff);
			builder.IssuerName = builder.SubjectName = "CN=127.0.0.1";
			builder.NotBefore = DateTime.UtcNow.AddDays(-1);
			builder.NotAfter = DateTime.UtcNow.AddYears(1);
			builder.SubjectPublicKey = rsa;
			builder.Hash = "SHA256";
			var pkcs12 = new PKCS12();
			pkcs12.Password = "standin";
			pkcs12.AddCertificate(new Mono.Security.X509.X509Certificate(builder.Sign(rsa)));
			pkcs12.AddPkcs8ShroudedKeyBag(rsa);
			return new X509Certificate2(pkcs12.GetBytes(), "standin");
		}

		/// <summary>One SMTP session.</summary>
		static void Serve(TcpClient client, string folder, X509Certificate2 certificate)
		{
			using (client)
			{
				try
				{
					client.ReceiveTimeout = client.SendTimeout = 60000;
					Stream stream = client.GetStream();
					var reader = new StreamReader(stream, Latin1);
					Action<string> reply = text => { byte[] b = Latin1.GetBytes(text + "\r\n"); stream.Write(b, 0, b.Length); stream.Flush(); };
					Func<string, string> ask = text => { reply(text); return reader.ReadLine(); };
					bool tls = false, signedIn = false;
					string from = null;
					var to = new List<string>();
					reply("220 127.0.0.1 SMTP stand-in");
					for (string line; (line = reader.ReadLine()) != null; )
					{
						int space = line.IndexOf(' ');
						string verb = (space < 0 ? line : line.Substring(0, space)).ToUpperInvariant();
						string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
						switch (verb)
						{
							case "EHLO":
								reply("250-127.0.0.1");
								reply(tls ? "250 AUTH LOGIN PLAIN" : "250 STARTTLS");
								break;
							case "HELO":
								reply("250 127.0.0.1");
								break;
							case "STARTTLS":
								reply("220 Ready to start TLS");
								var ssl = new SslStream(stream);
								ssl.AuthenticateAsServer(certificate);
								stream = ssl;
								reader = new StreamReader(stream, Latin1);
								tls = true;
								break;
							case "AUTH":
								string mechanism = arg.Split(' ')[0].ToUpperInvariant();
								if (!tls)
									reply("530 Must issue a STARTTLS command first");
								else if (mechanism == "LOGIN" || mechanism == "PLAIN")
								{
									if (mechanism == "LOGIN")
									{
										// The username and password lines are read and dropped
										// without being decoded. A PLAIN response given on the
										// AUTH line itself is not read either, so any sign-in
										// succeeds once TLS is on.
										ask("334 VXNlcm5hbWU6");
										ask("334 UGFzc3dvcmQ6");
									}
									else if (arg.IndexOf(' ') < 0)
										ask("334 ");
									signedIn = true;
									reply("235 Authentication succeeded");
								}
								else
									reply("504 Unrecognized authentication type");
								break;
							case "MAIL":
								if (!signedIn)
									reply("530 Authentication required");
								else
								{
									from = Address(arg);
									to.Clear();
									reply("250 OK");
								}
								break;
							case "RCPT":
								if (from == null)
									reply("503 Need MAIL command");
								else
								{
									to.Add(Address(arg));
									reply("250 OK");
								}
								break;
							case "DATA":
								if (to.Count == 0)
								{
									reply("503 Need RCPT command");
									break;
								}
								reply("354 End data with <CR><LF>.<CR><LF>");
								// These two lines come before the message text. They record the
								// sender and recipients from the session's MAIL and RCPT commands,
								// so the written .eml shows them even where the headers the client
								// sent do not.
								var message = new StringBuilder("X-Envelope-From: " + from + "\r\nX-Envelope-To: " + string.Join(", ", to) + "\r\n");
								for (string data; (data = reader.ReadLine()) != "."; )
								{
									if (data == null)
										return;
									message.Append(data.StartsWith(".") ? data.Substring(1) : data).Append("\r\n");
								}
								// The local time to the second, plus a count shared by all
								// sessions, keeps two messages in the same second from getting the
								// same file name.
								string name = DateTime.Now.ToString("yyyyMMdd-HHmmss") + "-" + Interlocked.Increment(ref count) + ".eml";
								File.WriteAllText(Path.Combine(folder, name), message.ToString(), Latin1);
								from = null;
								to.Clear();
								reply("250 OK: written to " + name);
								break;
							case "RSET":
								from = null;
								to.Clear();
								reply("250 OK");
								break;
							case "NOOP":
								reply("250 OK");
								break;
							case "QUIT":
								reply("221 Bye");
								return;
							default:
								reply("500 Command not recognized");
								break;
						}
					}
				}
				catch (Exception e)
				{
					Console.Error.WriteLine("SMTP stand-in: " + e.Message);
				}
			}
		}

		/// <summary>The address in "FROM:&lt;a@b&gt;" or "TO:&lt;a@b&gt;".</summary>
		static string Address(string arg)
		{
			int start = arg.IndexOf('<'), end = arg.IndexOf('>');
			return start >= 0 && end > start ? arg.Substring(start + 1, end - start - 1) : arg.Substring(arg.IndexOf(':') + 1).Trim();
		}
	}
}
