using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;

namespace TechSupport {
	public class EmailUtils {
        public static void SendEmail(string dest, string sender, string message, string subject, string[] files)
        {
            // The From address is fixed, so the sender argument only appears as a "From:" line at
            // the top of the plain-text body.
            using (MailMessage mailMessage = new MailMessage("technical.support@support-desk.example", dest))
            {
                mailMessage.Body = "From: " + sender + Environment.NewLine + message;
                mailMessage.IsBodyHtml = false;
                mailMessage.Subject = subject;

                // A null or empty files array just sends the mail without attachments.
                if (files != null && files.Length > 0)
                {
                    foreach (string file in files)
                    {
                        // Paths that don't exist are skipped silently rather than failing the
                        // send.
                        if (File.Exists(file))
                        {
                            mailMessage.Attachments.Add(new Attachment(file));
                        }
                    }
                }

                // Host and port are read from the environment on every call, so changes take
                // effect on the next send.
                using (SmtpClient smtc = new SmtpClient(SmtpHost, SmtpPort))
                {
                    var credentials = new NetworkCredential("apikey", "SENDGRID_API_KEY_PLACEHOLDER");
                    smtc.EnableSsl = true;
                    smtc.Credentials = credentials;
                    // Send blocks until the relay accepts or rejects the message, and any SMTP
                    // failure propagates to the caller.
                    smtc.Send(mailMessage);
                }
            }
        }

        /// <summary>The SMTP relay's host: the TECHSUPPORT_SMTP_HOST environment variable, else smtp.sendgrid.net.</summary>
        static string SmtpHost
        {
            get { return Environment.GetEnvironmentVariable("TECHSUPPORT_SMTP_HOST") ?? "smtp.sendgrid.net"; }
        }

        /// <summary>The SMTP relay's port: the TECHSUPPORT_SMTP_PORT environment variable, else 587.</summary>
        static int SmtpPort
        {
            // A set but non-numeric TECHSUPPORT_SMTP_PORT makes int.Parse throw a FormatException
            // during SendEmail.
            get { return int.Parse(Environment.GetEnvironmentVariable("TECHSUPPORT_SMTP_PORT") ?? "587"); }
        }

        static void smtc_SendCompleted (object sender, System.ComponentModel.AsyncCompletedEventArgs e)
		{

		}
	}
}
