/*
 * Holds base window layout: a state string, an optional width, height and position, and a content
 * string, all as plain auto-properties.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using System;

namespace Renvenor.Entrapass.Web.Business.Models
{
	public class WindowCustomization : ModelBase
	{
		public string State { get; set; }

		public Double? Width { get; set; }

		public Double? Height { get; set; }

		public Double? XPosition { get; set; }

		public Double? YPosition { get; set; }

		public string Content { get; set; }
	}
}
