// Stand-in for Microsoft.Practices.EnterpriseLibrary.Logging.Formatters: a template formatter that fills
// the {message} token of its template.
namespace Microsoft.Practices.EnterpriseLibrary.Logging.Formatters
{
    public interface ILogFormatter
    {
        string Format(LogEntry log);
    }

    public class TextFormatter : ILogFormatter
    {
        private readonly string _template;

        public TextFormatter(string template)
        {
            _template = template;
        }

        public string Format(LogEntry log)
        {
            return _template.Replace("{message}", log.Message);
        }
    }
}
