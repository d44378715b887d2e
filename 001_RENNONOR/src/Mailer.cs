/*
 * Sends one plain-text email through an SMTP server over SSL, using the username and password
 * given at construction and attaching files by path. Send failures come back as an Error instead
 * of an exception, and null means the mail went out.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Text;
namespace RENNONOR
{
    public class Mailer
    {


        private string Host { get; set; }
        private int Port { get; set; }
        private string Username { get; set; }
        private string Password { get; set; }

        public Mailer(string host, int port, string username, string password)
        {
            Host = host;
            Port = port;
            Username = username;
            Password = password;
        }

        public Error Send(string from, string to, string subject, string body, List<string> attachmentPaths)
        {
            Logger.D($"from: {from}, to: {to}, subject: {subject}, body: {body}, attachmentPaths: {attachmentPaths}");
            SmtpClient smtp = new SmtpClient(Host, Port);
            smtp.UseDefaultCredentials = false;
            smtp.Credentials = new NetworkCredential(Username, Password);
            smtp.EnableSsl = true;
            MailMessage mail = new MailMessage();
            mail.IsBodyHtml = false;
            mail.HeadersEncoding = new UTF8Encoding();

            mail.From = new MailAddress(from);
            mail.To.Add(new MailAddress(to));
            mail.Subject = subject;

            mail.Body = body;
            // attachmentPaths must not be null, and an empty list sends the mail with no
            // attachments.
            foreach (string attachmentPath in attachmentPaths)
            {
                Attachment newAttachment = new Attachment(attachmentPath);
                mail.Attachments.Add(newAttachment); 
            }

          

            Logger.D("Sending mail...");
            // Only the send itself is caught, so a malformed address or a bad attachment path
            // throws from the lines above.
            try
            {
                smtp.Send(mail);
            }
            catch (Exception e)
            {
                Error err = new Error(GetType().ToString(), Error.CODE.UNKNOWN, e.ToString());
                Logger.E($"Error ending email: {err}");
                return err;
            }
            finally
            {
                mail.Dispose();
                smtp.Dispose();
            }
            Logger.D($"Done sending mail.");
            return null;
        }
    }
}
