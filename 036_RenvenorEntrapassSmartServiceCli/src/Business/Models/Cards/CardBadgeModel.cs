/*
 * Badge layout for a card: width and height, front and back orientation and size, picture type,
 * length and version, and the raw front and back image bytes.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Cards
{
    public class CardBadgeModel : ModelBase
    {
        public int BadgeWidth { get => GetProperty<int>(); set => SetProperty(value); }

        public int BadgeHeight { get => GetProperty<int>(); set => SetProperty(value); }

        public string BadgeImageRatio { get => GetProperty<string>(); set => SetProperty(value); }

        public string BadgeFrontOrientation { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// BadgeFrontSize and BadgeBackSize are ints set apart from the image byte arrays, and
        /// nothing here checks them against the arrays' lengths.
        /// </summary>
        public int BadgeFrontSize { get => GetProperty<int>(); set => SetProperty(value); }

        public string BadgeBackOrientation { get => GetProperty<string>(); set => SetProperty(value); }

        public int BadgeBackSize { get => GetProperty<int>(); set => SetProperty(value); }

        /// <summary>
        /// PictureType and PictureVersion are strings, with PictureLength an int between them.
        /// </summary>
        public string PictureType { get => GetProperty<string>(); set => SetProperty(value); }

        public int PictureLength { get => GetProperty<int>(); set => SetProperty(value); }

        public string PictureVersion { get => GetProperty<string>(); set => SetProperty(value); }

        public byte[] BadgeFrontImageBuffer { get => GetProperty<byte[]>(); set => SetProperty(value); }

        public byte[] BadgeBackImageBuffer { get => GetProperty<byte[]>(); set => SetProperty(value); }
    }
}
