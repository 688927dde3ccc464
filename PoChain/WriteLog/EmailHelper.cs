/*
 * Builds a plain-text message with file attachments from an EmailModel and sends it over SMTP with
 * MailKit, reporting success as a boolean.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MailKit.Net.Smtp;
using MailKit.Security;
using MeltetixModel;
using MimeKit;

namespace Meltetix.WriteLog
{
    /// <summary>
    /// 发送邮件(SMTP)
    /// </summary>
    public static class EmailHelper
    {
        public static bool SendEmail(EmailModel model)
        {
            try
            {
                MimeMessage message = new MimeMessage();
                message.From.Add(MailboxAddress.Parse(model.mailFrom));
                // Only the keys of mailTos are used as recipient addresses; the values are
                // ignored.
                foreach (string receiver in model.mailTos.Keys)
                {
                    message.To.Add(MailboxAddress.Parse(receiver));
                }
                message.Subject = model.mailSubject ?? string.Empty;
                BodyBuilder body = new BodyBuilder { TextBody = model.mailContent ?? string.Empty };
                foreach (KeyValuePair<string, string> file in model.AttachFile)
                {
                    // Each attachment is named by its key and read whole from the path in its
                    // value.
                    body.Attachments.Add(file.Key, File.ReadAllBytes(file.Value));
                }
                message.Body = body.ToMessageBody();
                using (SmtpClient client = new SmtpClient())
                {
                    // ssl selects TLS from the first byte; otherwise the connection upgrades with
                    // STARTTLS only when the server offers it.
                    client.Connect(model.smtpServer, model.Port, model.ssl ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.StartTlsWhenAvailable);
                    // With no password the message is sent without logging in.
                    if (!string.IsNullOrEmpty(model.userPassword))
                    {
                        client.Authenticate(model.mailFrom, model.userPassword);
                    }
                    client.Send(message);
                    client.Disconnect(true);
                }
                return true;
            }
            catch (Exception)
            {
                // Any failure, such as a bad address, an unreadable attachment or a refused
                // connection, is swallowed and reported as false.
                return false;
            }
        }
    }
}
