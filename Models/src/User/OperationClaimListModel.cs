using Models.Abstract;

namespace Models.Models.User;

/// <summary>
/// Rol bilgilerini listelemek için kullanılacak modeldir.
/// </summary>
public sealed class OperationClaimListModel : IResponseModel
{
    /// <summary>
    /// Rolün Id'si.
    /// </summary>
    public int
        Id
    { get; set; }

    /// <summary>
    /// Rolün adı.
    /// </summary>
    public string
        Name
    { get; set; }

    /// <summary>
    /// Role eklenen açıklama.
    /// </summary>
    public string
        Description
    { get; set; }

    /// <summary>
    /// Role ait ana ekran.
    /// </summary>
    public int
        ParentId
    { get; set; }
}
