namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    public static partial class Mapper
    {
    }
}
