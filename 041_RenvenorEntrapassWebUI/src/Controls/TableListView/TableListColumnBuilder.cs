/*
 * Collects column definitions for a table of T into Columns, in the order Create is called. The
 * lambda and PropertyInfo overloads convert their argument to a PropertyInfoChain and pass every
 * option unchanged to the chain overload. That overload applies the freeze rule and appends
 * exactly one TableListColumn.
 */
namespace Renvenor.Entrapass.Web.UI.Controls.TableListView
{
    using System;
    using System.Linq.Expressions;
    using System.Collections.Generic;
    using System.Reflection;

    using Nevron.Nov.Formats;
    using Nevron.Nov.Grid;

    public class TableListColumnBuilder<T>
    {
        #region Properties

        /// <summary>
        /// Each Create call adds one entry; duplicate properties are not checked, so the same
        /// property can appear twice.
        /// </summary>
        public ICollection<TableListColumn> Columns { get; } = new List<TableListColumn>();

        #endregion

        #region Methods

        /// <summary>
        /// Takes a member-access lambda such as x =&gt; x.Name and resolves it through
        /// PropertyInfoChain.FromExpression.
        /// </summary>
        public void Create<TProperty>(
            Expression<Func<T, TProperty>> property,
            string displayName = null,
            bool showByDefault = false,
            ENColumnFreezeMode freezeMode = ENColumnFreezeMode.None,
            bool removable = true,
            NColumnFormat format = null,
            double fixedWidth = 0,
            ENSortingDirection? sorting = null,
            bool allowSorting = true,
            bool allowResize = true
            ) {

            this.Create(
                PropertyInfoChain.FromExpression(property),
                displayName,
                showByDefault,
                freezeMode,
                removable,
                format,
                fixedWidth,
                sorting,
                allowSorting,
                allowResize
            );
        }

        /// <summary>
        /// Overload for a property known only as a PropertyInfo at run time, wrapped through
        /// PropertyInfoChain.FromPropertyInfo.
        /// </summary>
        public void Create(
            PropertyInfo property,
            string displayName = null,
            bool showByDefault = false,
            ENColumnFreezeMode freezeMode = ENColumnFreezeMode.None,
            bool removable = true,
            NColumnFormat format = null,
            double fixedWidth = 0,
            ENSortingDirection? sorting = null,
            bool allowSorting = true,
            bool allowResize = true
            ) {

            this.Create(
                PropertyInfoChain.FromPropertyInfo(property),
                displayName,
                showByDefault,
                freezeMode,
                removable,
                format,
                fixedWidth,
                sorting,
                allowSorting,
                allowResize
            );
        }

        public void Create(
            PropertyInfoChain property,
            string displayName = null,
            bool showByDefault = false,
            ENColumnFreezeMode freezeMode = ENColumnFreezeMode.None,
            bool removable = true,
            NColumnFormat format = null,
            double fixedWidth = 0,
            ENSortingDirection? sorting = null,
            bool allowSorting = true,
            bool allowResize = true
        ) {
            // Any freeze mode other than None overrides the caller's flags. A frozen column passed
            // with removable true and showByDefault false is stored as removable false and
            // showByDefault true.
            if(freezeMode != ENColumnFreezeMode.None)
            {
                removable = false;
                showByDefault = true;
            }
            
            // Every other argument is stored as given, so the defaults hold unless the caller
            // passes values: fixedWidth 0, sorting null and format null.
            this.Columns.Add(new TableListColumn() {
                DisplayName = displayName,
                Property = property,
                ShowByDefault = showByDefault,
                FreezeMode = freezeMode,
                Format = format,
                FixedWidth = fixedWidth,
                Sorting = sorting,
                AllowSorting = allowSorting,
                AllowResize = allowResize,
                Removable = removable
            });
        }

        #endregion
    }
}
