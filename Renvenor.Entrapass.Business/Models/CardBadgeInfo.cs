using System;
using System.IO;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Printer;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A card's badge as the server lays it out: each side's BMP image (null when the layout has
    /// no such side) and orientation, as the badge printer (Renvenor.Entrapass.Printer) takes it.
    /// </summary>
    public class CardBadgeInfo
    {
        public CardBadgeInfo(CardBadgeDTO dto)
        {
            FrontImage = ToStream(dto.BadgeFrontImageBuffer);
            BackImage = ToStream(dto.BadgeBackImageBuffer);
            BadgeFrontOrientation = ToOrientation(dto.BadgeFrontOrientation);
            BadgeBackOrientation = ToOrientation(dto.BadgeBackOrientation);
        }

        public MemoryStream FrontImage { get; private set; }

        public MemoryStream BackImage { get; private set; }

        public PageOrientation BadgeFrontOrientation { get; private set; }

        public PageOrientation BadgeBackOrientation { get; private set; }

        private static MemoryStream ToStream(byte[] buffer)
        {
            return buffer == null || buffer.Length == 0 ? null : new MemoryStream(buffer);
        }

        /// <summary>
        /// The server names the orientation or gives its number; Horizontal when it gives none.
        /// </summary>
        private static PageOrientation ToOrientation(string value)
        {
            return string.IsNullOrEmpty(value) ? PageOrientation.Horizontal : (PageOrientation)Enum.Parse(typeof(PageOrientation), value, true);
        }
    }
}
