namespace Renvenor.Entrapass.ViewModels.Enums
{
    /// <summary>
    /// Send is 0, so a default value means the forgotten view.
    /// </summary>
    public enum ForgottenWindowStateEnum
    {
        Send = 0,//Forgotten view
        OK = 1,//Change password view

    }
}
