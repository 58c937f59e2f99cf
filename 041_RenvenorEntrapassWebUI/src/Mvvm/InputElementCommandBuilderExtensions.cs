/*
 * Shortcuts for attaching a command to pointer and focus events of an NInputElement. Each one
 * chains On, Options and the matching OptionsCommandBuilderExtensions method, then returns the
 * options builder for further settings such as validation or follow-up actions.
 */
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
	public static class InputElementCommandBuilderExtensions
	{
		public static OptionsCommandBuilder<T, NInputElement> MouseDownOn<T>(this ObjectCommandBuilder<T> builder, NInputElement widget)
		{
			return builder.On(widget).Options(builder).MouseDown();
		}

		public static OptionsCommandBuilder<T, NInputElement> MouseUpOn<T>(this ObjectCommandBuilder<T> builder, NInputElement widget)
		{
			return builder.On(widget).Options(builder).MouseUp();
		}

		public static OptionsCommandBuilder<T, NInputElement> LostFocusOn<T>(this ObjectCommandBuilder<T> builder, NInputElement widget)
		{
			return builder.On(widget).Options(builder).LostFocus();
		}
	}
}
