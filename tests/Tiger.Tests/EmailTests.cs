/*
 * Sends one mail through EmailUtils.SendEmail to a local SMTP server and checks the single .eml
 * file found in the mail folder. The host and port reach SendEmail through environment variables,
 * and a certificate callback accepts only the certificate read from the mail folder. All three are
 * reset in finally so later code sees the defaults. Two attachments are passed, one of which does
 * not exist, and only the existing one may be attached.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using TechSupport;
using Xunit;

namespace Tiger.Tests
{
	public class EmailTests
	{
		[Fact]
		public void SendEmailDeliversTheMessageWithTheFilesThatExist()
		{
			string folder = Path.Combine(Path.GetTempPath(), "EmailTests-" + Guid.NewGuid().ToString("N"));
			string mail = Path.Combine(folder, "mail");
			string log = Path.Combine(folder, "pump.log");
			// The server is started with 0 and returns the port that the mail is sent to.
			int port = SmtpServer.Server.Start(0, mail);
			File.WriteAllText(log, "pump log line 1");
			X509Certificate2 standIn = new X509Certificate2(Path.Combine(mail, "smtp-standin.cer"));
			// TLS is accepted only when the server's certificate hash matches this certificate's
			// thumbprint.
			ServicePointManager.ServerCertificateValidationCallback = (s, c, chain, errors) => c.GetCertHashString() == standIn.Thumbprint;
			Environment.SetEnvironmentVariable("TECHSUPPORT_SMTP_HOST", "127.0.0.1");
			Environment.SetEnvironmentVariable("TECHSUPPORT_SMTP_PORT", port.ToString());
			try
			{
				EmailUtils.SendEmail("user@example.com", "Jo Bloggs", "The pump stops.", "Pump fault", new[] { log, Path.Combine(folder, "missing.log") });
			}
			finally
			{
				ServicePointManager.ServerCertificateValidationCallback = null;
				Environment.SetEnvironmentVariable("TECHSUPPORT_SMTP_HOST", null);
				Environment.SetEnvironmentVariable("TECHSUPPORT_SMTP_PORT", null);
			}

			// Single fails unless exactly one message was written.
			string message = File.ReadAllText(Directory.GetFiles(mail, "*.eml").Single());
			Assert.Contains("X-Envelope-To: user@example.com\r\n", message);
			Assert.Contains("\r\nSubject: Pump fault\r\n", message);
			Assert.Contains("\r\nFrom: Jo Bloggs\r\nThe pump stops.\r\n", message);
			// Only pump.log may appear as an attachment; missing.log does not exist and must be
			// left out.
			Assert.Equal(new[] { "pump.log" }, Regex.Matches(message, "content-disposition: attachment; filename=(.*)\r\n", RegexOptions.IgnoreCase).Cast<Match>().Select(m => m.Groups[1].Value));
			// The attachment body is the base64 of the log's ASCII bytes.
			Assert.Contains(Convert.ToBase64String(Encoding.ASCII.GetBytes("pump log line 1")), message);
		}
	}
}
