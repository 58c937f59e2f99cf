/*
 * Converts generic SmartLink data rows into EventInfoModel objects for AutoMapper. Each row is
 * read as keyed string fields through GetItemValue. Each value is then converted with nullable
 * number, date or enum helpers and assigned to one model property. The list overload applies the
 * row overload to every item and returns an empty sequence when the source or its items are null.
 */
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Events;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    /// <summary>
    /// The event map profile.
    /// </summary>
    public class EventMapProfile : AutoMapper.Profile
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EventMapProfile"/> class.
        /// </summary>
        public EventMapProfile()
        {
            // Only the list type is registered. Single rows are converted by the static ToModel
            // rather than by a configured map.
            this.CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<EventInfoModel>>().ConstructUsing(s => ToModel(s));         
        }

        #endregion

        #region Methods

        /// <summary>
        /// Converts <see cref="ArrayOfSmartLinkDataRowDto"/> to <see cref="EventInfoModel"/>.
        /// </summary>
        /// <param name="dto">
        /// Source object
        /// </param>
        /// <returns>
        /// Resulting model.
        /// </returns>
        public static IEnumerable<EventInfoModel> ToModel(ArrayOfSmartLinkDataRowDto dto)
        {
            return dto?.Items?.Select(ToModel) ?? Enumerable.Empty<EventInfoModel>();
        }

        /// <summary>
        /// The row keys are fixed text codes; renaming a key here silently leaves its property
        /// unset by the lookup.
        /// </summary>
        public static EventInfoModel ToModel(SmartLinkDataRowDto fields)
        {
            var model = new EventInfoModel
            {
                EventText = fields.GetItemValue("ETXT"),
                EventDateTime = fields.GetItemValue("DT").ToNullableDateTime(),
                EventNumber = fields.GetItemValue("ENUM").ToNullableInt32(),
                Color = fields.GetItemValue("CL"),
                ColorType = fields.GetItemValue("CLT").ToNullableInt32(),
                WatchList = fields.GetItemValue("WLST").ToNullableInt32(),
                Uuid = fields.GetItemValue("UUID"),
                Source = fields.GetItemValue("SRC").ToNullableInt32(),
                Ref = fields.GetItemValue("REF"),
                UVideo = fields.GetItemValue("UVIDEO"),
                GraphicId = fields.GetItemValue("GRAPHIC").ToNullableInt32(),
                VideoId = fields.GetItemValue("VVIEW").ToNullableInt32(),
                ToBeAcknowledge = ToBeAcknowledgeDisplayTypeExtensions.From(fields.GetItemValue("TBA"))
            };

            // The comparison is on a nullable int, so a missing, empty or unconvertible value is
            // null and gives false, as does any number other than 1.
            model.IsNotification = fields.GetItemValue("NOTIFICATION").ToNullableInt32() == 1;

            model.GatewaySiteId = fields.GetItemValue("GSI").ToNullableInt32();
            // The "Cluster" field fills SiteId and the "SITE" field fills ConnectionId, the same
            // renaming the enrollment controller map applies between ClusterId and SiteId.
            model.SiteId = fields.GetItemValue("Cluster").ToNullableInt32();
            model.ConnectionId = fields.GetItemValue("SITE").ToNullableInt32();

            model.Parameter1Text = fields.GetItemValue("P1TXT");
            // Parameters 1 and 2 use From, while parameters 3 and 4 use TryFrom.
            model.Parameter1Component = ComponentTypeExtensions.From(fields.GetItemValue("P1OBJ"));
            model.Parameter1Id = fields.GetItemValue("P1ID").ToNullableInt32();

            model.Parameter2Text = fields.GetItemValue("P2TXT");
            model.Parameter2Component = ComponentTypeExtensions.From(fields.GetItemValue("P2OBJ"));
            model.Parameter2Id = fields.GetItemValue("P2ID").ToNullableInt32();

            model.Parameter3Text = fields.GetItemValue("P3TXT");
            model.Parameter3Component = ComponentTypeExtensions.TryFrom(fields.GetItemValue("P3OBJ"));
            // The raw P3OBJ text is kept alongside the TryFrom result, so the original value stays
            // available whatever TryFrom returns. Parameter 4 does the same with P4OBJ.
            model.Parameter3ComponentDescription = fields.GetItemValue("P3OBJ");
            model.Parameter3Id = fields.GetItemValue("P3ID").ToNullableInt32();

            model.Parameter4Text = fields.GetItemValue("P4TXT");
            model.Parameter4Component = ComponentTypeExtensions.TryFrom(fields.GetItemValue("P4OBJ"));
            model.Parameter4ComponentDescription = fields.GetItemValue("P4OBJ");
            model.Parameter4Id = fields.GetItemValue("P4ID").ToNullableInt32();

            return model;
        }

        #endregion
    }
}
