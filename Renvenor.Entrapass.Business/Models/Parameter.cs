namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A named setting of the operator's workspace, such as a report's columns ("Report;UserList").
    /// </summary>
    public class Parameter
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
