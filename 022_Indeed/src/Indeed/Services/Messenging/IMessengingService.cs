/*
 * Shows a message box with an optional caption and button set and returns a bool result.
 */
using System.Windows;

namespace Indeed.Services.Messenging
{
   public interface IMessengingService
   {
      bool Show(string text, string caption = null, MessageBoxButton button = MessageBoxButton.OK);
   }
}
