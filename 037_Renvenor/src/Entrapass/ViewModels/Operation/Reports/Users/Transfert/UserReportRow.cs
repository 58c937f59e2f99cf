/*
 * Forms one row of the user transfer report: one card's data, its site access levels and an
 * optional card picture. The constructor rejects a null card but accepts null access levels, which
 * the loading view model passes when access levels are not requested.
 */
using System;
using System.Collections.Generic;
using Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Results;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries;
using System.Windows.Media.Imaging;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Business.Queries.Pictures;
using Renvenor.Entrapass.Framework.Extensions;
using System.Reactive.Linq;
using System.Reactive;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Transfert
{
	public class UserReportRow
	{
		#region properties

		public CardDataRowInfo CardDataRowInfo { get; private set; }

		public IEnumerable<AccessLevelForUserReportRow> SiteAccessLevels { get; private set; }

		/// <summary>
		/// Set after construction on the dispatcher, and only when a non-empty thumbnail stream
		/// arrives; otherwise it stays null.
		/// </summary>
		public BitmapImage CardPicture { get; set; }

		#endregion

		#region constructors

		public UserReportRow(CardDataRowInfo cardDataRowInfo, IEnumerable<AccessLevelForUserReportRow> siteAccessLevels)
		{
			if (cardDataRowInfo == null)
				throw new ArgumentNullException("cardDataRowInfo");
			CardDataRowInfo = cardDataRowInfo;
			SiteAccessLevels = siteAccessLevels;
		}

		#endregion
	}
}
