/*
 * Sends mail over SMTP using settings fixed at initialization, except the recipient list To, which
 * can still be reassigned. SendEmailAsync validates the settings and the mail, builds a message
 * whose body is HTML when an HTML body is given, sends it, and disposes both the message and the
 * client.
 */
using QUASATEC.Core.Logging.FileLog;

namespace QUASATEC.Core.Mailing.System.Net
{
    public class MailSender : IMailService
    {
        public string Host { get; init; } = string.Empty;
        public ushort Port { get; init; }
        public bool EnableSsl { get; init; }
        public bool Authentication { get; init; } = true;
        public string UserName { get; init; } = string.Empty;
        public string Password { get; init; } = string.Empty;
        public string From { get; init; } = string.Empty;
        public string[] To { get; set; } = [];

        /// <summary>
        /// Every failure, including a missing setting, goes to the file log and is then rethrown, so
        /// callers see the send fail.
        /// </summary>
        public async Task SendEmailAsync(Mail mail)
        {
            using var smtpClient = new global::System.Net.Mail.SmtpClient();

            try
            {
                // The checks run in this order and the first failure's message is the one logged;
                // a text body is required even when an HTML body is supplied.
                if (string.IsNullOrWhiteSpace(Host)) throw new Exception("Smtp server tanımlamadı.");
                // Port is unsigned, so this only rejects 0.
                if (Port <= 0) throw new Exception("Port tanımlamadı.");
                if (string.IsNullOrWhiteSpace(From)) throw new Exception("Gönderici mail tanımlamadı.");
                if (string.IsNullOrWhiteSpace(mail.Subject)) throw new Exception("Konu boş olamaz.");
                if (string.IsNullOrWhiteSpace(mail.TextBody)) throw new Exception("Metin boş olamaz.");

                smtpClient.Host = Host;
                smtpClient.Port = Port;
                smtpClient.EnableSsl = EnableSsl;

                // Credentials are checked and set only while Authentication is on, which is the
                // default.
                if (Authentication)
                {
                    if (string.IsNullOrWhiteSpace(UserName)) throw new Exception("Kullanıcı adı tanımlamadı.");
                    if (string.IsNullOrWhiteSpace(Password)) throw new Exception("Şifre tanımlamadı.");
                    smtpClient.Credentials = new global::System.Net.NetworkCredential(UserName, Password);
                }

                // Every entry must be non-blank, and an address that MailAddress cannot parse
                // throws below and is logged the same way.
                if (To.Length == 0 || To.Any(string.IsNullOrWhiteSpace))
                    throw new Exception("Mail listesi boş veya boş öğe içeriyor.");

                using var mailMessage = new global::System.Net.Mail.MailMessage() { From = new global::System.Net.Mail.MailAddress(From) };

                foreach (string toPerson in To)
                    mailMessage.To.Add(new global::System.Net.Mail.MailAddress(toPerson));

                // A non-blank HtmlBody takes priority and marks the message as HTML; otherwise
                // TextBody is sent as plain text.
                var body = string.IsNullOrWhiteSpace(mail.HtmlBody) ? mail.TextBody : mail.HtmlBody;
                mailMessage.Subject = mail.Subject;
                mailMessage.IsBodyHtml = !string.IsNullOrWhiteSpace(mail.HtmlBody);
                mailMessage.Body = body;

                // Only the T1 case of Attachments adds files, and disposing mailMessage at the end
                // of the try also disposes these attachments.
                if (mail.Attachments.Value != null && mail.Attachments.IsT1)
                {
                    foreach (var attachment in mail.Attachments.AsT1)
                    {
                        mailMessage.Attachments.Add(attachment);
                    }
                }

                await smtpClient.SendMailAsync(mailMessage);
            }
            catch (Exception ex)
            {
                LogHelper.WriteFileLog(
                    global::System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType!.Name!,
                    global::System.Reflection.MethodBase.GetCurrentMethod()!.Name,
                    ex.Message ?? ""
                );
                // The bare throw rethrows the same exception with its original stack trace.
                throw;
            }
        }

        public void SendEmail(Mail mail) => throw new NotImplementedException();
    }
}
