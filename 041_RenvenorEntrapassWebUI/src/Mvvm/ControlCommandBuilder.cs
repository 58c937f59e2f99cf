/*
 * Records the control in the CommandModel, which the builder exposes to extension methods such as
 * Options.
 */
namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    public class ControlCommandBuilder<TControl>
    {
        public ControlCommandBuilder(TControl widget, CommandModel model)
        {
            Model = model;
            model.Control = widget;
        }

        public CommandModel Model { get; }
    }
}
