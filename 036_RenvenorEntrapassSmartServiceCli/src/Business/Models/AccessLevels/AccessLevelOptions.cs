namespace Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels
{
    /// <summary>
    /// Which access levels a list asks for: those of an owner (0 for all), with or without
    /// undefined ones.
    /// </summary>
    public class AccessLevelOptions
    {
        public int OwnerId { get; set; }

        public bool IncludeUndefined { get; set; }
    }
}
