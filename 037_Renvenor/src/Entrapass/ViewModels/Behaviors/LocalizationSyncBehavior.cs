using System.Windows;
using System.Windows.Interactivity;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    /// <summary>
    /// The localization sync behavior.
    /// </summary>
    public class LocalizationSyncBehavior : Behavior<FrameworkElement>
    {
        public static readonly DependencyProperty ResourceKeyProperty =
            DependencyProperty.Register("ResourceKey", typeof(string), typeof(LocalizationSyncBehavior), null);

        /// <summary>
        ///     The watcher.
        /// </summary>
        private System.IDisposable watcher;

        /// <summary>
        /// Gets or sets the resource key.
        /// </summary>
        /// <value>
        /// The key.
        /// </value>
        public string ResourceKey
        {
            get { return (string)this.GetValue(ResourceKeyProperty); }
            set { this.SetValue(ResourceKeyProperty, value); }
        }

        /// <summary>
        /// The on attached.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            
            // Resources are applied once, for the language current at attach time.
            this.AssociatedObject.SetResources(this.ResourceKey, LanguageContext.Instance.Current);
        }

        /// <summary>
        /// The on detaching.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            // The watcher is disposed only when it has been set.
            if (this.watcher != null)
            {
                this.watcher.Dispose();
            }
        }
    }
}
