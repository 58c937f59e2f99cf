namespace Renvenor.Entrapass.Business.Printing
{
    /// <summary>
    /// A printer installed on this computer, by the name the badge printer is given.
    /// </summary>
    public class PrinterInformation
    {
        public PrinterInformation(string printerName)
        {
            PrinterName = printerName;
        }

        public string PrinterName { get; private set; }
    }
}
