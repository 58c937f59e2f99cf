/*
 * Registers an AutoMapper conversion from an EmailNotificationsDto to a sequence of
 * EmailComponentModel. The static ToModel overloads do the work: the list overload walks the
 * items, and the single-item overload hands each one to Map.Mapper.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Emails;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    public class EmailNotificationMapProfile : AutoMapper.Profile
    {
        #region Constructors and Destructors

        public EmailNotificationMapProfile()
        {            
            this.CreateMap<EmailNotificationsDto,IEnumerable< EmailComponentModel>>().
                ConstructUsing(s => ToModel(s));
        }

        #endregion

        #region Methods

        [NotNull]
        public static IEnumerable<EmailComponentModel> ToModel(EmailNotificationsDto dto)
        {             
            // A null dto or a null Items gives an empty sequence, never null, which keeps the
            // NotNull promise. Select is lazy, so items are mapped only when the result is
            // enumerated.
            return dto?.Items?.Select(ToModel) ?? Enumerable.Empty<EmailComponentModel>();
        }

        public static EmailComponentModel ToModel(EmailNotificationDto dto)
        {                       
            // This profile does not register the element map itself, so the mapper behind
            // Map.Mapper must already know EmailNotificationDto to EmailComponentModel.
            return Map.Mapper.Map<EmailComponentModel>(dto);
        }


        #endregion
    }
}
