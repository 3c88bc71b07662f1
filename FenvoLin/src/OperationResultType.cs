/*
 * Outcome kinds for an operation: success, error, warning or info.
 */
namespace FenvoLin
{
    public enum OperationResultType
    {
        Success,
        Error,
        Warning,
        Info
    }
}
