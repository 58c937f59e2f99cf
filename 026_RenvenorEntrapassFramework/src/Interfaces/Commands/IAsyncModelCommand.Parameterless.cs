/*
 * A command with no input that produces its result asynchronously through IAsyncData.
 */
using Indeed;

namespace Renvenor.Entrapass.Framework.Interfaces.Commands
{
	public interface IAsyncModelCommand<TResult>
	{
		IAsyncData<TResult> Apply();
	}
}
