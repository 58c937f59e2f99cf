/*
 * Converts commissioning data between wire DTOs, whose numbers, dates and states travel as text,
 * and typed models, in both directions. The two generic helpers map the shared fields; the public
 * overloads call them and then copy the append fields that only the modify types carry. Picture
 * DTOs are mapped on their own, parsing counts and decoding the image. All text is read and
 * written with the invariant culture, so output does not depend on the machine's locale.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Commissionings;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Commissionings
{
    using CommissioningDto = Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Commissionings.CommissioningDto;

    /// <summary>
    /// Provides mapping functionality for commissioning models.
    /// </summary>
    public static class CommissioningModelsMap
    {
        #region Method(s)

        /// <summary>
        /// Maps DTO to <see cref="CommissioningModel"/> collection.
        /// </summary>
        /// <param name="dto">DTO.</param>
        /// <returns>Commissioning model collection.</returns>
        public static IEnumerable<CommissioningModel> ToModel(ArrayOfCommissioningDto dto)
        {
            // ToArray maps every item now rather than lazily, so an item that fails to parse
            // throws during this call and not later when the result is enumerated.
            return dto.Items.Select(ToModel).ToArray();
        }

        /// <summary>
        /// Maps <see cref="CommissioningDto"/> to <see cref="CommissioningModel"/>.
        /// </summary>
        /// <param name="dto">DTO.</param>
        /// <returns>Commissioning model.</returns>
        public static CommissioningModel ToModel(CommissioningDto dto)
        {
            return ToModel<CommissioningModel>(dto);
        }

        /// <summary>
        /// Maps <see cref="CommissioningModifyDto"/> to <see cref="CommissioningModifyModel"/>.
        /// </summary>
        /// <param name="dto">DTO.</param>
        /// <returns>Commissioning modify model.</returns>
        public static CommissioningModifyModel ToModel(CommissioningModifyDto dto)
        {
            // The generic helper fills only the base commissioning fields, so the append fields
            // are copied here; skipping these lines would silently drop them.
            var model = ToModel<CommissioningModifyModel>(dto);
            model.CommentAppend = dto.CommentAppend;
            model.InformationAppend = dto.InformationAppend;
            return model;            
        }

        /// <summary>
        /// Maps <see cref="CommissioningModel"/> to <see cref="CommissioningDto"/>.
        /// </summary>
        /// <param name="model">Commissioning model.</param>
        /// <returns>DTO.</returns>
        public static CommissioningDto ToDto(CommissioningModel model)
        {
            return ToDto<CommissioningDto>(model);
        }

        /// <summary>
        /// Maps <see cref="CommissioningModifyModel"/> to <see cref="CommissioningModifyDto"/>.
        /// </summary>
        /// <param name="model">Commissioning modify model.</param>
        /// <returns>DTO.</returns>
        public static CommissioningModifyDto ToDto(CommissioningModifyModel model)
        {
            // Mirrors the modify-model mapping: base fields come from the generic helper, and the
            // append fields are added afterwards.
            var dto = ToDto<CommissioningModifyDto>(model);
            dto.CommentAppend = model.CommentAppend;
            dto.InformationAppend = model.InformationAppend;
            return dto;
        }

        /// <summary>
        /// Maps <see cref="CommissioningPictureDto"/> to <see cref="CommissioningPictureModel"/>.
        /// </summary>
        /// <param name="dto">DTO.</param>
        /// <returns>Commissioning picture model.</returns>
        public static CommissioningPictureModel ToModel(CommissioningPictureDto dto)
        {
            // NumberStyles.Any also admits signs, separators, currency symbols and exponents, so
            // text such as "1,024" parses as 1024; text that is still invalid throws
            // FormatException. Invalid base64 in ImageBuffer also throws FormatException.
            return new CommissioningPictureModel
            {
                PictureType = dto.PictureType,
                PictureVersion = int.Parse(dto.PictureVersion, NumberStyles.Any, CultureInfo.InvariantCulture),
                PictureLength = int.Parse(dto.PictureLength, NumberStyles.Any, CultureInfo.InvariantCulture),
                ImageBuffer = Convert.FromBase64String(dto.ImageBuffer),
                ResultCode = dto.ResultCode
            };
        }
        #endregion

        #region Private Method(s)

        private static TModel ToModel<TModel>(CommissioningDto dto) where TModel : CommissioningModel, new()
        {
            // The new() constraint lets one body build either the base model or a derived model
            // such as the modify model.
            var model = new TModel();

            model.Command = dto.Command;
            model.ComponentId = dto.ComponentId;
            // All spaces are removed and exactly one is inserted at index 10, right after the
            // 10-character yyyy-MM-dd part, so a timestamp with extra or doubled spaces still
            // matches the pattern. Anything else that differs from the pattern makes ParseExact
            // throw.
            model.LastChanged = DateTime.ParseExact(dto.LastChanged.Replace(" ", "").Insert(10, " "), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            model.State = dto.State.ToEnum<DataComponentState>();
            model.Result = dto.Result;
            model.BitMask = dto.BitMask;
            model.Comment = dto.Comment;
            model.Information = dto.Information;
            // PictureCount arrives as text, so it is parsed with the same lenient invariant rules
            // as the picture fields.
            model.PictureCount = int.Parse(dto.PictureCount, NumberStyles.Any, CultureInfo.InvariantCulture);
            model.Description = dto.Description;
            model.CommissioningState = CommissioningStateTypeExtensions.From(dto.CommissioningState);

            return model;
        }

        public static TDto ToDto<TDto>(CommissioningModel model) where TDto : CommissioningDto, new()
        {
            // Like the model helper, this builds the requested DTO type so that derived DTOs
            // receive the shared fields.
            var dto = new TDto();

            dto.Command = model.Command;
            dto.ComponentId = model.ComponentId;
            // The format matches the pattern that ToModel parses, with 24-hour HH, so a model
            // survives a round trip through a DTO.
            dto.LastChanged = model.LastChanged.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            // State crosses the wire as the text form of its number, written with the invariant
            // culture.
            dto.State = ((int)model.State).ToString(CultureInfo.InvariantCulture);
            dto.Result = model.Result;
            dto.BitMask = model.BitMask;
            dto.Comment = model.Comment;
            dto.Information = model.Information;
            dto.PictureCount = model.PictureCount.ToString(CultureInfo.InvariantCulture);
            dto.Description = model.Description;
            // The commissioning state is sent as the text of its integer value, which keeps it
            // symmetric with the From call on the reading side.
            dto.CommissioningState = CommissioningStateTypeExtensions.ToInt32(model.CommissioningState).ToString(CultureInfo.InvariantCulture);

            return dto;
        }
        #endregion
    }
}
