/*
 * Holds view settings: the names of opened accordions and visible grid columns, plus a cardholder
 * view-mode flag. Each collection getter supplies a factory for an empty List, and
 * OperatorSpaceExtensions edits these collections by replacing them whole.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using System.Collections.Generic;

namespace Renvenor.Entrapass.Web.Business.Models
{
	public class ViewCustomization : ModelBase
	{
		public ICollection<string> OpenedAccordion { get => GetProperty(() => new List<string>() as ICollection<string>); set => SetProperty(value); }

		public ICollection<string> GridColumns { get => GetProperty(() => new List<string>() as ICollection<string>); set => SetProperty(value); }

		public bool CardholderViewMode { get => GetProperty<bool>(); set => SetProperty(value); }
	}
}
