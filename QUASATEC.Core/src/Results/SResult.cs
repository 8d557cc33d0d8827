/*
 * Immutable result bases: Status, Message and Data are fixed at construction, and the generic
 * constructors chain to the non-generic ones.
 */
namespace QUASATEC.Core.Results;

public abstract class SResult : ISResult
{
    protected SResult(bool status)
    {
        Status = status;
    }

    public bool Status { get; }
    /// <summary>
    /// Stays null when built through a constructor that takes no message.
    /// </summary>
    public string Message { get; }

    public SResult(bool status, string message) : this(status)
    {
        Message = message;
    }
}

public abstract class SResult<T> : SResult, ISResult<T>
{
    public T Data { get; }

    public SResult(bool status, T data) : base(status)
    {
        Data = data;
    }

    public SResult(bool status, T data, string message) : base(status, message)
    {
        Data = data;
    }
}
