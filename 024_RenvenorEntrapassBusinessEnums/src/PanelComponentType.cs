namespace Renvenor.Entrapass.Business.Enums
{
    /// <summary>
    /// The kind of an intrusion panel's component, numbered as the server's component states give it
    /// (PANELCOMPONENTTYPE).
    /// </summary>
    public enum PanelComponentType
    {
        /// <summary>
        /// No type yet (the intrusion image helper's default).
        /// </summary>
        Undefined = 0,
        Zone = 1,
        Partition = 2,
        Output = 5,

        /// <summary>
        /// A video display (it has no full status).
        /// </summary>
        VideoDisplay = 10,
    }
}
