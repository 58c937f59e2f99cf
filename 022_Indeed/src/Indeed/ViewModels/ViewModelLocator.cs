/*
 * Single shared registry mapping a type to a factory for its ViewModelPage: Register stores or
 * replaces the factory for T, and Resolve invokes it, returning whatever that factory produces.
 */
using System;
using System.Collections.Generic;
using Funq;

namespace Indeed.ViewModels
{
    public sealed class ViewModelLocator
    {
        public static ViewModelLocator Instance
        {
            get { return instance; }
        }
        private static readonly ViewModelLocator instance = new ViewModelLocator();

        private readonly Dictionary<Type, Func<ViewModelPage>> factories = new Dictionary<Type, Func<ViewModelPage>>();

        private ViewModelLocator()
        {
        }

        public void Register<T>(Func<ViewModelPage> factory)
        {
            factories[typeof(T)] = factory;
        }

        public ViewModelPage Resolve(Type control)
        {
            // Lookup is by exact type, so a subclass of a registered type is not found and throws
            // ArgumentException.
            return (factories.ContainsKey(control))
                ? factories[control].Invoke()
                : throw new ArgumentException("No ViewModel registered for this type");
        }
    }
}
