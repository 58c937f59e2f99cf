using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    /// <summary>
    /// One recorded span; Flags tells alarm (64) and motion (128) recordings apart.
    /// </summary>
    public class MetaDataModel : ModelBase
    {
        public DateTime StartDate
        {
            get => GetProperty<DateTime>();
            set => SetProperty(value);
        }

        public DateTime EndDate
        {
            get => GetProperty<DateTime>();
            set => SetProperty(value);
        }

        public int Flags
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }
    }
}
