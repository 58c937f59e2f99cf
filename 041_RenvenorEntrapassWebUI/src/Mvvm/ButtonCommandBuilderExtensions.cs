using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
	public static class ButtonCommandBuilderExtensions
	{
		/// <summary>
		/// ActiveLoader is set on the model before the click event is created, so the event already
		/// sees the flag. It defaults to true. With withRevalidating the model is validated again
		/// after the command has run.
		/// </summary>
		public static OptionsCommandBuilder<T, NButtonBase> ClickOn<T>(this ObjectCommandBuilder<T> builder, NButtonBase widget, bool activeLoader = true, bool withRevalidating = false)
		{
			builder.Model.ActiveLoader = activeLoader;
			builder.Model.Revalidate = withRevalidating;
			return builder.On(widget).Options(builder).Click();
		}
	}
}
