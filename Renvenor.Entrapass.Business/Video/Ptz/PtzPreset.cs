namespace Renvenor.Entrapass.Business.Video.Ptz
{
    /// <summary>
    /// A stored position of a PTZ camera, by its number and name.
    /// </summary>
    public class PtzPreset
    {
        public int Number { get; set; }

        public string Name { get; set; }
    }
}
