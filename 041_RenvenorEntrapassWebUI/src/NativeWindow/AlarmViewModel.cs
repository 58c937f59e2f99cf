/*
 * Derives display flags for an alarm view from an event info model: whether video, a map or
 * instructions exist, whether a comment must be entered, and whether the acknowledge button starts
 * enabled. Each getter reads eventInfoModel every time it is called, so that property must be
 * assigned before any flag is read. Comment holds the free text entered for the alarm.
 */
using System;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI.NativeWindow
{
    public class AlarmViewModel : ViewModelBase
    {
        public SmartService.Client.Business.Models.Events.EventInfoModel eventInfoModel { get; set; }

        public String Comment { get; set; }

        public bool IsVideoAvailable
        {
            get
            {
                // A null, zero or negative VideoId counts as no video; for example 5 gives true
                // and 0 gives false.
                if (eventInfoModel.VideoId != null && eventInfoModel.VideoId > 0)
                    return true;
                else
                    return false;
            }
        }

        public bool IsMapAvailable
        {
            get
            {
                // GraphicId follows the same rule as VideoId: only a positive id means a map can
                // be shown.
                if (eventInfoModel.GraphicId != null && eventInfoModel.GraphicId > 0)
                    return true;
                else
                    return false;
            }
        }

        public bool IsCommentMandatory
        {
            get
            {
                // Only these two ToBeAcknowledge values require a comment; every other value gives
                // false.
                if (eventInfoModel.ToBeAcknowledge == SmartService.Client.Business.Models.Events.ToBeAcknowledgeDisplayType.AlarmInstructionAndCommentMandatory 
                    || eventInfoModel.ToBeAcknowledge == SmartService.Client.Business.Models.Events.ToBeAcknowledgeDisplayType.CommentMandatory)
                    return true;
                else
                    return false;
            }
        }

        public bool IsInstructionAvailable
        {
            get
            {
                // Instructions that are null, empty or only whitespace count as none.
                if (String.IsNullOrWhiteSpace(eventInfoModel.Instructions))
                    return false;
                else
                    return true;
            }
        }

        public bool EnableAcknowledgeButton
        {
            get
            {
                // This is the inverse of IsCommentMandatory, so the button starts disabled exactly
                // when a comment is required.
                if (IsCommentMandatory)
                    return false;
                else
                    return true;
            }
        }
    }
}
