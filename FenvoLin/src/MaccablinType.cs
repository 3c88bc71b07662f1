namespace FenvoLin
{
    /// <summary>
    /// Kind of Maccablin or Suspend line drawn in the min schema; None until a command sets one.
    /// </summary>
    public enum MaccablinType
    {
        None,
        InSchemaMinLine,
        OutSchemaMinLine,
        SaSchemaMinLine,
        InSchemaMinSuspend,
        OutSchemaMinSuspend
    }
}
