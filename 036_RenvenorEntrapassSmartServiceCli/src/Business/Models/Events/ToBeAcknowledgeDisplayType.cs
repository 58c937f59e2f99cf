/*
 * Enumerates acknowledgement display types by position, from None at 0 to CommentMandatory at 4.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Events
{
    public enum ToBeAcknowledgeDisplayType
    {
        None,
        Ending,
        Done,
        AlarmInstructionAndCommentMandatory,
        CommentMandatory
    }
}
