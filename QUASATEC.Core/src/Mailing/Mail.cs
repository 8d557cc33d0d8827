using OneOf;

namespace QUASATEC.Core.Mailing;

/// <summary>
/// Content of one e-mail. HtmlBody, when given, is sent instead of TextBody. Attachments holds
/// either file paths (first case) or ready attachment objects (second case).
/// </summary>
public class Mail
{
    public string Subject { get; set; } = string.Empty;
    public string TextBody { get; set; } = string.Empty;
    public string HtmlBody { get; set; } = string.Empty;
    public OneOf<List<string>, List<global::System.Net.Mail.Attachment>> Attachments { get; set; }
}
