/*
 * Switches each DataGrid column's header between a tiny, short or long localized text depending on
 * how wide the column currently is. The list of column indices to leave alone is read once when
 * the behavior attaches. After that, every SizeChanged of the grid walks all columns again and
 * looks up a new header. The resource key is built from the grid's Name, the column index and a
 * width suffix, and is resolved against LocalisationName in the current language.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class HeaderColumnResizer : Behavior<DataGrid>
    {
        #region Dependency Property

        public static readonly DependencyProperty LocalisationNameProperty =
            DependencyProperty.Register("LocalisationName", typeof(string), typeof(HeaderColumnResizer), null);

        public static readonly DependencyProperty ColumnIgnoreIndexProperty =
            DependencyProperty.Register("ColumnIgnoreIndex", typeof(string), typeof(HeaderColumnResizer), null);

        #endregion

        #region Properties

        public string LocalisationName
        {
            get { return (string)GetValue(LocalisationNameProperty); }
            set { SetValue(LocalisationNameProperty, value); }
        }

        public string ColumnIgnoreIndex
        {
            get { return (string)GetValue(ColumnIgnoreIndexProperty); }
            set { SetValue(ColumnIgnoreIndexProperty, value); }
        }

        /// <summary>
        /// Index strings parsed from ColumnIgnoreIndex at attach time; null means no column is
        /// skipped. Later changes to ColumnIgnoreIndex are not picked up.
        /// </summary>
        ObservableCollection<string> columnIgnore;

        /// <summary>
        /// Width thresholds in device-independent units: below 45 gives the Tiny header, from 45 up
        /// to below 90 gives Short, and 90 or more gives Long.
        /// </summary>
        const Int64 SHOW_DAY_NAME_FROM_WIDTH_SHORT = 45;
        const Int64 SHOW_DAY_NAME_FROM_WIDTH_LONG = 90;

        #endregion

        #region Ovrriden method

        protected override void OnAttached()
        {
            base.OnAttached();

            // Splits on commas only, with no trimming, so "1,3" skips columns 1 and 3, but in "1,
            // 3" the entry " 3" never matches.
            columnIgnore = ColumnIgnoreIndex == null
                               ? null
                               : ColumnIgnoreIndex.Split(',').ToObservableCollection<string>();
            // Headers are only recomputed on size changes, so no header is set until the grid's
            // first SizeChanged.
            AssociatedObject.SizeChanged += AssociatedObjectSizeChanged;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

             AssociatedObject.SizeChanged -= AssociatedObjectSizeChanged;
        }

        #endregion

        #region Event handler

        void AssociatedObjectSizeChanged(object sender, SizeChangedEventArgs e)
        {
            GetHeaderName();
        }

        #endregion

        #region Private method

        /// <summary>
        /// Entries in the ignore list are compared as invariant-culture strings against the column
        /// index. For example, column 2 of a grid named "Grid" with an ActualWidth of 60 gets the
        /// resource "Grid_Column2_Short", property "Header", defaulting to an empty string.
        /// </summary>
        private void GetHeaderName()
        {
            for (int iIndex = 0; iIndex < AssociatedObject.Columns.Count; iIndex++)
            {
                if (columnIgnore == null || !columnIgnore.Contains(iIndex.ToString(CultureInfo.InvariantCulture)))
                {
                    DataGridColumn column = AssociatedObject.Columns[iIndex];

                    if (column.ActualWidth < SHOW_DAY_NAME_FROM_WIDTH_SHORT)
                    {
                        column.Header = GetResource(LocalisationName, AssociatedObject.Name + "_Column" + iIndex + "_Tiny", "Header", "");
                    }
                    else if (column.ActualWidth < SHOW_DAY_NAME_FROM_WIDTH_LONG)
                    {
                        column.Header = GetResource(LocalisationName, AssociatedObject.Name + "_Column" + iIndex + "_Short", "Header", "");
                    }
                    else
                    {
                        column.Header = GetResource(LocalisationName, AssociatedObject.Name + "_Column" + iIndex + "_Long", "Header", "");
                    }
                }
            }
        }

        /// <summary>
        /// Passes the current language from LanguageContext on each call, so every resize reflects
        /// the language active at that moment.
        /// </summary>
        private static string GetResource(string resourceKey, string control, string property, string defaultValue)
        {
            return resourceKey.GetResource(control, property, LanguageContext.Instance.Current, defaultValue);
        }

        #endregion

    }
}
