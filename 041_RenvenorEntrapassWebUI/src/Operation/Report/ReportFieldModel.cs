/*
 * Holds together the data that one report entry may need: card fields, a cardholder picture, table
 * fields and several card or door cross-reference models. These are plain properties, and any that
 * are not set stay null.
 */
using Nevron.Nov.Graphics;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Reports;

namespace Renvenor.Entrapass.Web.UI.Operation.Report
{
    public class ReportFieldModel
    {
        public CardFieldModel CardFieldModel { get; set; }
        public NImage CardholderPicture { get; set; }
        public ReportTableFieldModel ReportTableFieldModel { get; set; }
        public CardByDoorModel CardByDoorsModel { get; set; }
        public CardByAccessLevelModel CardByAccessLevelModel { get; set; }

        public CardByCardTypeModel CardByCardTypeModel { get; set; }
        public DoorByAccessLevelModel DoorByAccessLevelModel { get; set; }

        public DoorByCardTypeModel DoorByCardTypeModel { get; set; }
    }
}
