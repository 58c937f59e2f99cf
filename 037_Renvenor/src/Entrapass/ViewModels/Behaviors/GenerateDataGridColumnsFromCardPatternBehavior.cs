using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Interactivity;
using Indeed.Services;
using Renvenor.Entrapass.Business.CardCSV;
using Renvenor.Entrapass.Business.Contexts;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    /// <summary>
    /// Generate data grid columns from ConfigurationDB's Card Pattern.
    /// </summary>
    public class GenerateDataGridColumnsFromCardPatternBehavior: Behavior<DataGrid>
    {
		#region Behavior Properties

        /// <summary>
        /// Gets or sets the Card Info Property Name.
        /// </summary>
        /// <value>
        /// The Card Info Property Name.
        /// </value>
        public string CardInfoPropertyName
        {
            get { return (string)GetValue(CardInfoPropertyNameProperty); }
            set { SetValue(CardInfoPropertyNameProperty, value); }
        }

		#endregion
	
		#region Behavior Overridden methods

        /// <summary>
        /// Called after the behavior is attached to an AssociatedObject.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            // The context is resolved once, at attach time; if it is missing or not a
            // RenvenorContext, no columns are generated.
            var renvenorContext = ServiceProvider.Instance.ResolveNamed<Framework.Interfaces.IContext>("RenvenorContext") as RenvenorContext;

            if (renvenorContext != null)
            {
                var cardPattern = renvenorContext.CardPattern;
                // With a CardInfoPropertyName of "Card", a pattern item named "Badge" binds to
                // "Card.Badge"; with no name set, the item binds directly on the row object as
                // "Badge".
                var binding = string.IsNullOrEmpty(CardInfoPropertyName)
                                  ? string.Empty
                                  : string.Format("{0}.", CardInfoPropertyName);

                // Columns are appended to any declared in XAML, so generated columns come after
                // them, one per pattern item, in pattern order.
                foreach (var item in cardPattern.Items)
                {
                    var dataGridTextColumn = new DataGridTextColumn
                                                 {
                                                     Header = item.PrimaryName,
                                                     Binding = new Binding(string.Format("{0}{1}", binding, item.Name))
                                                 };

                    this.AssociatedObject.Columns.Add(dataGridTextColumn);
                }
            }
        }

		#endregion
	
		#region Behavior Properties

        /// <summary>
        /// Card Info Property Name Dependency Property.
        /// </summary>
        public static readonly DependencyProperty CardInfoPropertyNameProperty =
            DependencyProperty.Register(
                "CardInfoPropertyName", // Property name.
                typeof(string), // Property type.
                typeof(GenerateDataGridColumnsFromCardPatternBehavior), // Property parent type.
                new PropertyMetadata(null));

		#endregion
    }
}
