namespace FenvoLin
{
    /// <summary>
    /// What an operation reports: its kind, a message and the object it made, if any.
    /// </summary>
    public class OperationResult
    {
        public string Message { get; set; }

        public OperationResultType ResultType { get; set; }

        public object ReturnObject { get; set; }
    }
}
