using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Gateways;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    /// <summary>
    /// The gateway map profile.
    /// </summary>
    public class GatewayMapProfile : AutoMapper.Profile
    {
        #region Constructors and Destructors        
        /// <summary>
        /// Initializes a new instance of the <see cref="GatewayMapProfile"/> class.
        /// </summary>
        public GatewayMapProfile()
        {
            this.CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<GatewayModel>>()
                .ConstructUsing(s => ToModel(s));            
        }

        #endregion

        #region Methods

        /// <summary>
        /// Converts <see cref="ArrayOfSmartLinkDataRowDto"/> to <see cref="GatewayModel"/>.
        /// </summary>
        /// <param name="dto">
        /// Source object
        /// </param>
        /// <returns>
        /// Resulting model.
        /// </returns>
        public static IEnumerable<GatewayModel> ToModel(ArrayOfSmartLinkDataRowDto dto)
        {
            // A null reply or missing item list gives an empty sequence. Rows convert lazily, so
            // parse errors surface only when the sequence is enumerated.
            return dto?.Items?.Select(ToModel) ?? Enumerable.Empty<GatewayModel>();            
        }


        public static GatewayModel ToModel(SmartLinkDataRowDto fields)
        {
            // The key field must be present and a valid integer (invariant culture, any number
            // style), or int.Parse throws. The gateway type stays null when it is absent.
            return new GatewayModel
            {                
                Id = int.Parse(fields.GetItemValue("PKDATA"), NumberStyles.Any, CultureInfo.InvariantCulture),
                Description = fields.GetItemValue("DESCRIPTION"),
                GatewayType = fields.GetItemValue("GSIType").ToNullableEnum<GatewayType>()
            };
        }
       
        #endregion
    }
}
