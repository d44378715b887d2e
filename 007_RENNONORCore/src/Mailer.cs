/*
 * Sends one plain-text mail over SMTP using the host, port and credentials given at construction.
 * Files named by path are added as attachments. Send returns null on success. On failure it
 * returns an Error with code UNKNOWN whose description holds the exception text. Only the send
 * itself is inside the try, so exceptions thrown while building the message reach the caller
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Net;
using System.Text;

namespace RENNONOR.Core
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

            // Configure SMTP client
            SmtpClient smtpClient = new SmtpClient(Host, Port);
            // Turning off default credentials makes the client authenticate with the username and
            // password below.
            smtpClient.UseDefaultCredentials = false;
            smtpClient.Credentials = new NetworkCredential(Username, Password);
            // With EnableSsl set, SmtpClient upgrades the plain connection with STARTTLS before
            // authenticating.
            smtpClient.EnableSsl = true;

            // Compose mail message
            MailMessage mailMessage = new MailMessage();
            mailMessage.IsBodyHtml = false;
            // UTF-8 header encoding lets a subject with non-ASCII characters be encoded rather
            // than mangled.
            mailMessage.HeadersEncoding = new UTF8Encoding();

            mailMessage.From = new MailAddress(from);
            mailMessage.To.Add(new MailAddress(to));
            mailMessage.Subject = subject;
            mailMessage.Body = body;

            // Add attachments to mail message
            foreach (string attachmentPath in attachmentPaths)
            {
                // Each Attachment opens its file; disposing the message after sending closes them.
                Attachment attachment = new Attachment(attachmentPath);
                mailMessage.Attachments.Add(attachment);
            }

            Logger.D("Sending mail...");
            try
            {
                smtpClient.Send(mailMessage);
            }
            catch (Exception exception)
            {
                // The error's domain is this class's full type name.
                Error error = new Error(GetType().ToString(), Error.CODE.UNKNOWN, exception.ToString());
                Logger.E($"Send() caught exception: {error}");

                return error;
            }
            finally
            {
                // Runs on both paths, including the return inside catch, so the client and message
                // are released either way.
                mailMessage.Dispose();
                smtpClient.Dispose();
            }
            // Reached only when Send completed without throwing.
            Logger.D("Done sending mail.");

            return null;
        }
    }
}
