using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries
{
    // Must see the major difference between this class and a conventional class.
    // This is as many Classes of "Enumeration", which can in practice provide the same functionality
    // than the Enum keyword provides, and more!
    //
    // This class provides also the benefit that SmartService queries returning certain text results
    // can be simply encapsulated to become a typed class.
    [XmlRoot("ServiceCommandResult", Namespace = "")]
    public class ServiceCommandResult
    {
        public static readonly ServiceCommandResult OK = new ServiceCommandResult("OK");
        public static readonly ServiceCommandResult MissingParameter = new ServiceCommandResult("MissingParameter");

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; Text stays null until set.
        /// </summary>
        public ServiceCommandResult()
        { }

        private ServiceCommandResult(string text)
        {
            Text = text;
        }

        [XmlText]
        public string Text { get; set; }

        public override bool Equals(object obj)
        {
            return Equals(obj as ServiceCommandResult);
        }

        public override int GetHashCode()
        {
            // Text must be set first, or this throws.
            return Text.GetHashCode();
        }

        public override string ToString()
        {
            return Text;
        }

        public bool Equals(ServiceCommandResult other)
        {
            // The cast to object keeps this check out of the overloaded == operator, which calls
            // back into Equals.
            if ((object)other == null)
            {
                return false;
            }

            return Text == other.Text;
        }

        /// <summary>
        /// A null left side always gives false, so null == null is false and null != null is true.
        /// </summary>
        public static bool operator ==(ServiceCommandResult a, ServiceCommandResult b)
        {
            return (object)a != null && a.Equals(b);
        }

        public static bool operator !=(ServiceCommandResult a, ServiceCommandResult b)
        {
            return !(a == b);
        }

        /// <summary>
        /// True only when Text is "OK"; a null result converts to false.
        /// </summary>
        public static implicit operator bool(ServiceCommandResult model)
        {
            return model == OK;
        }
    }
}
