/*
 * One screen keyed by ScreenId, with a description and a ParentId that defaults to 0; UserScreen
 * rows link it to users.
 */
using Domain.Aldara.Constants;
using QUASATEC.Core.Interfaces;

namespace Domain.Aldara.Entities;

public class Screen : IEntity
{
    public Screen() { }
    public Screen(ScreenId id, string description, int parentId = 0) : this()
    {
        Id = id;
        Description = description;
        ParentId = parentId;
    }

    public ScreenId Id { get; set; }
    public string Description { get; set; }
    public int ParentId { get; set; }

    public virtual ICollection<UserScreen> UserScreen { get; set; }

}
