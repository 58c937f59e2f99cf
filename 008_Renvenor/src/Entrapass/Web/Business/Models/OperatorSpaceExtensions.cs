/*
 * Extension methods that read and edit the pinned IDs of a SectionCustomization, and the
 * opened-accordion and visible-column names of a ViewCustomization. Each edit uses a private
 * helper to copy the current collection into a List, turning a null collection into an empty list.
 * It then changes the copy and assigns it back as a new array, so the stored collection is
 * replaced rather than changed in place. The query methods return false for a null customization.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.Business.Models;
using System.Collections.Generic;
using System.Linq;

namespace Renvenor.Entrapass.Web.Business.Models
{
	public static class OperatorSpaceExtensions
	{
		/// <summary>
		/// Linear scan of a copy: with Pinned {3, 7}, a value of 7 gives true, and a null Pinned
		/// gives false through the empty list.
		/// </summary>
		public static bool IsPinned(this SectionCustomization sectionCustomization, int value)
		{
			return sectionCustomization != null && GetPinnedList(sectionCustomization).Any(i => i == value);
		}

		public static void AddPinned(this SectionCustomization sectionCustomization, int value)
		{
			if (sectionCustomization == null)
			{
				sectionCustomization = new SectionCustomization();
			}
			// An ID that is already pinned leaves Pinned untouched, so this method never stores
			// the same ID twice.
			if (!GetPinnedList(sectionCustomization).Any(i => i == value))
			{
				var pinned = GetPinnedList(sectionCustomization);
				pinned.Add(value);
				sectionCustomization.Pinned = pinned.ToArray();
			}
		}

		public static void RemovePinned(this SectionCustomization sectionCustomization, int value)
		{
			// Assigns back only when the ID is present; List.Remove drops just the first matching
			// entry.
			if (sectionCustomization != null && sectionCustomization.Pinned.Any(i => i == value))
			{
				var pinned = GetPinnedList(sectionCustomization);
				pinned.Remove(value);
				sectionCustomization.Pinned = pinned.ToArray();
			}
		}

		public static bool IsAccordionExpanded(this ViewCustomization viewCustomization, string value)
		{
			return viewCustomization != null && GetOpenedAccordionList(viewCustomization).Any(i => i == value);
		}

		/// <summary>
		/// There is no presence check here, so opening an accordion that is already listed stores
		/// its name a second time. A later RemoveOpenedAccordion call then removes only one copy,
		/// and IsAccordionExpanded stays true until every copy is gone.
		/// </summary>
		public static void AddOpenedAccordion(this ViewCustomization viewCustomization, string value)
		{
			if (viewCustomization == null)
			{
				viewCustomization = new ViewCustomization();
			}
			var expandedAccordion = GetOpenedAccordionList(viewCustomization);
			expandedAccordion.Add(value);
			viewCustomization.OpenedAccordion = expandedAccordion.ToArray();
		}

		public static void RemoveOpenedAccordion(this ViewCustomization viewCustomization, string value)
		{
			if (viewCustomization != null && viewCustomization.OpenedAccordion.Any(i => i == value))
			{
				var expandedAccordion = GetOpenedAccordionList(viewCustomization);
				expandedAccordion.Remove(value);
				viewCustomization.OpenedAccordion = expandedAccordion.ToArray();
			}
		}

		public static bool IsColumnVisible(this ViewCustomization viewCustomization, string value)
		{
			return viewCustomization != null && GetGridColumnsList(viewCustomization).Any(i => i == value);
		}

		/// <summary>
		/// Acts only on a non-null customization and, like AddOpenedAccordion, does not check for
		/// an existing entry before adding.
		/// </summary>
		public static void AddGridColumns(this ViewCustomization viewCustomization, string value)
		{
			if (viewCustomization != null)
			{
				var gridColumns = GetGridColumnsList(viewCustomization);
				gridColumns.Add(value);
				viewCustomization.GridColumns = gridColumns.ToArray();
			}
		}

		/// <summary>
		/// Removes the first matching column name; a name that is not in GridColumns leaves the
		/// collection as it was.
		/// </summary>
		public static void RemoveGridColumns(this ViewCustomization viewCustomization, string value)
		{
			if (viewCustomization != null && viewCustomization.GridColumns.Any(i => i == value))
			{
				var gridColumns = GetGridColumnsList(viewCustomization);
				gridColumns.Remove(value);
				viewCustomization.GridColumns = gridColumns.ToArray();
			}
		}

		/// <summary>
		/// Returns a new list rather than the stored collection, so callers may change it freely
		/// but must assign it back for the change to persist.
		/// </summary>
		private static List<int> GetPinnedList(SectionCustomization sectionCustomization)
		{
			List<int> pinned = null;
			if (sectionCustomization.Pinned == null)
			{
				pinned = new List<int>();
			}
			else
			{
				pinned = sectionCustomization.Pinned.ToList();
			}
			return pinned;
		}

		/// <summary>
		/// Same copy-or-empty pattern as GetPinnedList, applied to OpenedAccordion.
		/// </summary>
		private static List<string> GetOpenedAccordionList(ViewCustomization viewCustomization)
		{
			List<string> expandedAccordion = null;
			if (viewCustomization.OpenedAccordion == null)
			{
				expandedAccordion = new List<string>();
			}
			else
			{
				expandedAccordion = viewCustomization.OpenedAccordion.ToList();
			}
			return expandedAccordion;
		}

		/// <summary>
		/// Same copy-or-empty pattern as GetPinnedList, applied to GridColumns.
		/// </summary>
		private static List<string> GetGridColumnsList(ViewCustomization viewCustomization)
		{
			List<string> gridColumns = null;
			if (viewCustomization.GridColumns == null)
			{
				gridColumns = new List<string>();
			}
			else
			{
				gridColumns = viewCustomization.GridColumns.ToList();
			}
			return gridColumns;
		}
	}
}
