/*
 * Carries one screen row together with the menu it belongs to, for screen listings.
 */
namespace Models.Models.User;

public record ScreenListModel
{
    public int? Id { get; set; }
    /// <summary>
    /// Menu and screen ids are strings, unlike the numeric row Id.
    /// </summary>
    public string? MenuId { get; set; }
    public string? MenuName { get; set; }
    public string? ScreenId { get; set; }
    public string? Name { get; set; }
}
