/*
 * Stores settings as text Values tagged with a SettingType and a short Order, grouped under
 * SettingGroup. Each Setting points to its group, and each group lists its settings.
 */
using Domain.Aldara.Constants;
using QUASATEC.Core.Interfaces;

namespace Domain.Aldara.Entities;

public class Setting : IEntity
{
    public Setting() { }
    /// <summary>
    /// The parameterless constructor this chains to does nothing, so the SettingGroup navigation
    /// stays null until assigned.
    /// </summary>
    public Setting(SettingId id, SettingGroupId settingGroupId, string description, string value, SettingType type, 
        short order, DateTime lastUpdate) : this()
    {
        Id = id;
        SettingGroupId = settingGroupId;
        Description = description;
        Value = value;
        Type = type;
        Order = order;
        LastUpdate = lastUpdate;
    }

    public SettingId Id { get; set; }
    public SettingGroupId SettingGroupId { get; set; }
    public string Description { get; set; }
    public string Value { get; set; }
    public SettingType Type { get; set; }
    public short Order { get; set; }
    public DateTime LastUpdate { get; set; }

    public virtual SettingGroup SettingGroup { get; set; }
}


public class SettingGroup : IEntity
{
    public SettingGroup() 
    {
        Settings = new List<Setting>();
    }
    /// <summary>
    /// Chaining to this() creates the Settings list first, so a group built with either constructor
    /// starts with an empty list.
    /// </summary>
    public SettingGroup(SettingGroupId id, string description, DateTime lastUpdate) : this()
    {
        Id = id;
        Description = description;
        LastUpdate = lastUpdate;
    }

    public SettingGroupId Id { get; set; }
    public string Description { get; set; }
    public DateTime LastUpdate { get; set; }

    public virtual ICollection<Setting> Settings { get; set; }
}
