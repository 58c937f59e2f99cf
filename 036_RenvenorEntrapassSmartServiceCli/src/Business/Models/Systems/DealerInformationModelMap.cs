/*
 * Copies dealer contact details from DealerInformationDto to DealerInformationModel one property
 * at a time with no conversion. Only this inbound direction exists, and a null dto throws at the
 * first read.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Systems
{
    using Services.Queries.Systems;

    public static class DealerInformationModelMap
    {
        public static DealerInformationModel ToModel(DealerInformationDto dto)
        {
            DealerInformationModel item =
                           new DealerInformationModel
                           {
                               CompanyName = dto.CompanyName,
                               ContactName = dto.ContactName,
                               ContactEmail = dto.ContactEmail,
                               ContactPhone = dto.ContactPhone,
                               ContactAddress = dto.ContactAddress,
                           };
            return item;
        }
    }
}
