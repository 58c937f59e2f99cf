/*
 * Builds an export context for a Telerik grid and exposes it through a bindable property. Whenever
 * the grid's data context changes, a new context wrapping the grid is created with the behavior's
 * current title and document builder. Title and DocumentBuilder are inputs, while
 * ExportDocumentContext is written by the behavior for other code to read.
 */
using System.Windows;
using System.Windows.Interactivity;
using Telerik.Windows.Controls;
using Renvenor.Entrapass.ViewModels.Operation.Reports;
using Renvenor.Entrapass.Views.Operation.Reports;

namespace Renvenor.Entrapass.Views.Behaviors
{
    public class RadGridViewExporterBehavior : Behavior<RadGridView>
    {
        /// <summary>
        /// Stays null until the grid's data context first changes after attaching. A binding only
        /// receives the value if its mode passes values back to the source.
        /// </summary>
        public static readonly DependencyProperty ExportDocumentContextProperty = DependencyProperty.Register(
            "ExportDocumentContext", typeof (IExportDocumentContext), typeof (RadGridViewExporterBehavior), new PropertyMetadata(default(IExportDocumentContext)));

        public IExportDocumentContext ExportDocumentContext
        {
            get { return (IExportDocumentContext)GetValue(ExportDocumentContextProperty); }
            set { SetValue(ExportDocumentContextProperty, value); }
        }

        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
            "Title", typeof(string), typeof(RadGridViewExporterBehavior), new PropertyMetadata(default(string)));

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public static readonly DependencyProperty DocumentBuilderProperty = DependencyProperty.Register(
            "DocumentBuilder",  
            typeof(IExportDocumentBuilder), 
            typeof(RadGridViewExporterBehavior), 
            new PropertyMetadata(default(IExportDocumentBuilder)));

        public IExportDocumentBuilder DocumentBuilder
        {
            get { return (IExportDocumentBuilder)GetValue(DocumentBuilderProperty); }
            set { SetValue(DocumentBuilderProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.DataContextChanged += AssociatedObjectOnDataContextChanged;
        }

        /// <summary>
        /// Title and DocumentBuilder are copied at this moment, so later changes to them reach the
        /// export only after the next data context change.
        /// </summary>
        private void AssociatedObjectOnDataContextChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
                ExportDocumentContext = new RadExportDocumentContext(AssociatedObject)
                                                        {
                                                            Title = Title,
                                                            DocumentBuilder = DocumentBuilder
                                                        };
        }

        /// <summary>
        /// Unsubscribing stops further contexts from being built; the last one created stays in the
        /// property.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.DataContextChanged -= AssociatedObjectOnDataContextChanged;
        }
    }
}
