namespace QUASATEC.Core.Constants;

/// <summary>
/// How the bounds count in Between.
/// </summary>
public enum NumberBetweenType
{
    /// <summary>
    /// Both bounds are included: first &lt;= value &lt;= second.
    /// </summary>
    EqualToFirstAndSecondResult
}
