namespace Indeed.Navigation
{
    /// <summary>
    /// One query-string parameter of a navigation URI, written as name=value.
    /// </summary>
    public class Param
    {
        private readonly string name;
        private readonly string value;

        public Param(string name, string value)
        {
            this.name = name;
            this.value = value;
        }

        public static Param Create(string name, string value)
        {
            return new Param(name, value);
        }

        public override string ToString()
        {
            return name + "=" + value;
        }
    }
}
