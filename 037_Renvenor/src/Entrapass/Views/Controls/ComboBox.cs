namespace Renvenor.Entrapass.Views.Controls
{
    /// <summary>
    /// The views' combo box, which the view models' behaviors find among a form's controls (so it
    /// lives here, below the views).
    /// </summary>
    public class ComboBox : System.Windows.Controls.ComboBox
    {
    }
}
