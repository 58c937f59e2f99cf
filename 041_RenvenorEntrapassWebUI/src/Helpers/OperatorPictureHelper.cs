/*
 * Fetches an operator's stored picture from the operator service by ID and turns its bytes into an
 * image.
 */
using Nevron.Nov.Graphics;
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Operators;

namespace Renvenor.Entrapass.Web.UI.Helpers
{
    public static class OperatorPictureHelper
    {
        public static async Task<NImage> GetPictureForOperator(OperatorInfoFieldModel model, CancellationToken cancellationToken)
        {
            var commandResult = await ApplicationContext.Current.OperatorService.GetPictureAsync(model.Id, cancellationToken);
            // A missing result or a zero image length both return null, so callers must handle
            // operators that have no picture.
            if (commandResult == null || commandResult?.ImageLength == 0)
            {
                return null;
            }

            return NImage.FromBytes(commandResult.ImageBuffer);
        }
    }
}
