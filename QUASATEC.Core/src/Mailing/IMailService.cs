/*
 * Sends a Mail, either as an awaitable task or synchronously.
 */
namespace QUASATEC.Core.Mailing;

public interface IMailService
{
    Task SendEmailAsync(Mail mail);
    void SendEmail(Mail mail);
}
