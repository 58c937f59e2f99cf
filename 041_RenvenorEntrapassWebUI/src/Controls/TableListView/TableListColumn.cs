/*
 * Holds the settings of one table-list column: the property it shows, its display name, freeze
 * mode, format, fixed width, initial sorting, and its sorting, resizing and removal flags.
 */
namespace Renvenor.Entrapass.Web.UI.Controls.TableListView
{
    using System.Linq.Expressions;

    using Nevron.Nov.Formats;
    using Nevron.Nov.Grid;

    public class TableListColumn
    {
        #region Properties

        public PropertyInfoChain Property { get; set; }

        public bool ShowByDefault { get; set; }

        public string DisplayName { get; set; }

        public ENColumnFreezeMode FreezeMode { get; set; }

        public NColumnFormat Format { get; set; }

        public double FixedWidth { get; set; }

        public ENSortingDirection? Sorting { get; set; }

        public bool AllowSorting { get; set; }

        public bool AllowResize { get; set; }

        public bool Removable { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// A null or empty DisplayName falls back to the Name of Property.Property. For example, a
        /// DisplayName of "" on a property named Status gives "Status". This requires Property to
        /// be set.
        /// </summary>
        public string GetDisplayName()
        {
            if (!string.IsNullOrEmpty(this.DisplayName))
                return this.DisplayName;
            else
                return this.Property.Property.Name;
        }

        /// <summary>
        /// Assigns every setting to a new column; the same Property and Format values are assigned
        /// to it.
        /// </summary>
        public TableListColumn Clone()
        {
            var ret = new TableListColumn() {
                Property = this.Property,
                ShowByDefault = this.ShowByDefault,
                DisplayName = this.DisplayName,
                FreezeMode = this.FreezeMode,
                FixedWidth = this.FixedWidth,
                Sorting = this.Sorting,
                AllowSorting = this.AllowSorting,
                AllowResize = this.AllowResize,
                Removable = this.Removable
            };

            if (this.Format != null)
                ret.Format = this.Format;

            return ret;
        }


        #endregion
    }
}
