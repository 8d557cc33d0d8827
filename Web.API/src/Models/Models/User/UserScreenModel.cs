/*
 * Request body naming a user and the screen ids assigned to them.
 */
using System.Collections.Generic;

namespace Models.Models.User;

public record UserScreenModel
{
    public int? UserId { get; set; }
    /// <summary>
    /// Both the list and its entries may be null.
    /// </summary>
    public List<int?>? Screens { get; set; }
}
