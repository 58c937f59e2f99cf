using System;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
	/// <summary>Defines binding source where event is observed for firing</summary>
	public class ObjectCommandBuilder<T>
	{
		/// <summary>
		/// The source is default(T), which is null for reference types. This suits commands that
		/// only need the delegate.
		/// </summary>
		public ObjectCommandBuilder() : this(default(T))
		{
		}

		public ObjectCommandBuilder(T source) : this(source, new CommandModel())
		{
		}

		public ObjectCommandBuilder(T source, CommandModel model)
		{
			this.Model = model;
			this.Model.Source = source;
		}

		public CommandModel Model { get; }
	}

	public static class ObjectCommandBuilderExtensions
	{
		/// <summary>Add event to observe for firing + define method to run when event is fired</summary>
		public static ObjectCommandBuilder<T> Method<T>(this ObjectCommandBuilder<T> builder, Action method)
		{
			builder.Model.SourceMethod = method;
			return builder;
		}

		public static ObjectCommandBuilder<T> Method<T>(this ObjectCommandBuilder<T> builder, Func<Task> method)
		{
			builder.Model.SourceMethodAsync = method;
			return builder;
		}

		/// <summary>Add event to observe for firing</summary>
		public static ControlCommandBuilder<TControl> On<T, TControl>(this ObjectCommandBuilder<T> builder, TControl control)
		{
			return new ControlCommandBuilder<TControl>(control, builder.Model);
		}
	}
}
