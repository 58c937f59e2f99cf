namespace Renvenor.Entrapass.Business.Enums
{
    /// <summary>
    /// The kind of an intrusion panel's component, numbered as the server's component states give it
    /// (PANELCOMPONENTTYPE).
    /// </summary>
    public enum PanelComponentType
    {
        Zone = 1,
        Partition = 2,
        Output = 5,
    }
}
