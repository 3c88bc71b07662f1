namespace FenvoLin
{
    /// <summary>
    /// A value an editor returns, under a name such as "A", "ANGLE" or "DIRECTION".
    /// </summary>
    public class NamedProperty
    {
        public NamedProperty(string name, object value)
        {
            this.Name = name;
            this.Value = value;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }
}
