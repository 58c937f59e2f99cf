// Stand-in for DinkToPdf's contracts (DinkToPdf.Contracts): the converter, document and native-tools interfaces.
namespace DinkToPdf.Contracts
{
    public interface IConverter
    {
        byte[] Convert(IDocument document);
    }

    public interface IDocument
    {
    }

    public interface ITools
    {
    }
}
