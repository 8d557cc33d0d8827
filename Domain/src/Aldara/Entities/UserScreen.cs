/*
 * Joins a user to a screen by UserId and ScreenId. AppStatic.ModuleControl keeps only rows whose
 * ScreenId is in the licence's screen list.
 */
using Domain.Aldara.Constants;
using QUASATEC.Core.Interfaces;

namespace Domain.Aldara.Entities;

public class UserScreen : IEntity
{
    public UserScreen() { }
    public UserScreen(int id, int userId, ScreenId screenId) : this()
    {
        Id = id;
        UserId = userId;
        ScreenId = screenId;
    }

    public int Id { get; set; }
    public int UserId { get; set; }
    public ScreenId ScreenId { get; set; }

    //Navigation Properties
    public virtual User User { get; set; }
    public virtual Screen Screen { get; set; }
}
