/*
 * Exposes a navigation's query string as a dictionary of string names to string values.
 */
using System.Collections.Generic;

namespace Indeed.Navigation
{
   public interface INavigationContext
   {
      IDictionary<string, string> QueryString { get; }
   }
}
