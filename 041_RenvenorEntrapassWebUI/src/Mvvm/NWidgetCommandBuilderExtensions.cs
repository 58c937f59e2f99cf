/*
 * Options pairs a source builder with a control's command builder and hands both the same
 * CommandModel, so they configure one command.
 */
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    public static class NWidgetCommandBuilderExtensions
    {
        public static OptionsCommandBuilder<T, TControl> Options<T, TControl>(
            this ControlCommandBuilder<TControl> builder,
            ObjectCommandBuilder<T> sourceBuilder)
        {
            return new OptionsCommandBuilder<T, TControl>(sourceBuilder, builder, builder.Model);
        }
    }
}
