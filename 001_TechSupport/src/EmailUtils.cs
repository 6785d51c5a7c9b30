using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;

namespace TechSupport {
	public class EmailUtils {
        public static void SendEmail(string dest, string sender, string message, string subject, string[] files)
        {
            MailMessage mailMessage = new MailMessage("technical.support@support-desk.example", dest);
            mailMessage.Body = "From: " + sender + Environment.NewLine + message;
            mailMessage.IsBodyHtml = false;
            mailMessage.Subject = subject;

            if (files != null && files.Length > 0)
            {
                foreach (string file in files)
                {
                    if (File.Exists(file))
                    {
                        Attachment attachment = new Attachment(file);
                        mailMessage.Attachments.Add(attachment);
                    }
                }
            }

            SmtpClient smtc = new SmtpClient("smtp.sendgrid.net", 587);
            var netircred = new NetworkCredential("apikey", "SENDGRID_API_KEY_PLACEHOLDER");
            smtc.EnableSsl = true;
            smtc.Credentials = netircred;
            smtc.Send(mailMessage);
        }

        static void smtc_SendCompleted (object sender, System.ComponentModel.AsyncCompletedEventArgs e)
		{

		}
	}
}
