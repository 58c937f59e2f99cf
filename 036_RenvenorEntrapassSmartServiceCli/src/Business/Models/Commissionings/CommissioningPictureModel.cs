/*
 * Describes one commissioning picture: its type, version and length, the raw image bytes in
 * ImageBuffer, and a result code, all stored as ModelBase properties.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Commissionings
{
    public class CommissioningPictureModel : ModelBase
    {
        public string PictureType { get => GetProperty<string>(); set => SetProperty(value); }

        public int PictureVersion { get => GetProperty<int>(); set => SetProperty(value); }

        /// <summary>
        /// Stored separately from ImageBuffer; nothing in this class ties it to the buffer's
        /// length.
        /// </summary>
        public int PictureLength { get => GetProperty<int>(); set => SetProperty(value); }

        public byte[] ImageBuffer { get => GetProperty<byte[]>(); set => SetProperty(value); }

        public string ResultCode { get => GetProperty<string>(); set => SetProperty(value); }
    }
}
