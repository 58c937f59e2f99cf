/*
 * These helpers run an action or a selector only when the receiver is not null. Otherwise they do
 * nothing or return a fallback value.
 */
namespace ApplicationFramework.Extensions
{
	using System;
	
	public static class ObjectExtensions
	{
		public static void Maybe<TInstance>(this TInstance instance, Action action)
		{
			if (instance != null)
			{
				action();
			}
		}
		
		public static void Maybe<TInstance>(this TInstance instance, Action<TInstance> action)
		{
			if (instance != null)
			{
				action(instance);
			}
		}
		
		public static void Maybe<TInstance>(this object instance, Action<TInstance> action)
			where TInstance : class
		{
			(instance as TInstance).Maybe(action);
		}
		
		public static TResult SelectOrDefault<TInstance, TResult>(this TInstance instance, Func<TInstance, TResult> selector)
		{
			return instance.SelectOrDefault(selector, default(TResult));
		}
		
		public static TResult SelectOrDefault<TInstance, TResult>(this TInstance instance, Func<TInstance, TResult> selector, TResult defaultValue)
		{
			return instance != null ? selector(instance) : defaultValue;
		}
	}
}
