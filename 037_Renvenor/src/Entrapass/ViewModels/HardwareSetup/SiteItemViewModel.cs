/*
 * Represents one site in the hardware tree by its Id and Description, with a Controllers
 * collection that falls back to an empty array. IsExpanded and IsLoadOnDemandEnabled hold tree
 * state, the latter with a fallback of true.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ImageTools;
using ImageTools.IO.Bmp;
using ImageTools.IO.Gif;
using ImageTools.IO.Jpeg;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Services;

namespace Renvenor.Entrapass.ViewModels.HardwareSetup
{
    public class SiteItemViewModel : ViewModelBase
    {
        #region Properties

        public int Id
        {
            get { return GetValue<int>(() => Id); }
            set { SetValue(() => Id, value); }
        }


        public string Description
        {
            get { return GetValue<string>(() => Description); }
            set { SetValue(() => Description, value); }
        }

        public IEnumerable<ControllerItemViewModel> Controllers
        {
            get { return GetValue(() => Controllers, () => new ControllerItemViewModel[0]); }
            // The internal setter means only code in this assembly can replace the controller
            // collection.
            internal set { SetValue(() => Controllers, value); }
        }

        public bool IsExpanded
        {
            get { return GetValue<bool>(() => IsExpanded); }
            set { SetValue(() => IsExpanded, value); }
        }

        public bool IsLoadOnDemandEnabled
        {
            get { return GetValue<bool>(() => IsLoadOnDemandEnabled, () => true); }
            set { SetValue(() => IsLoadOnDemandEnabled, value); }
        }

        #endregion

        #region Constructor

        public SiteItemViewModel()
        {

        }

        #endregion

        /// <summary>
        /// Converts a GenericInfo record into a controller entry linked back to this site through
        /// SiteItem. Int32.Parse throws on a non-numeric ID, and the "KTType" field is converted
        /// with KTType.S600 passed as the fallback value.
        /// </summary>
        private ControllerItemViewModel ToControllerItemViewModel(GenericInfo c)
        {
            return new ControllerItemViewModel()
            {
                Id = Int32.Parse(c.ID),
                Description = c.Description,
                Type = c["KTType"].ToEnum<KTType>(KTType.S600),
                SiteItem = this
            };
        }
    }
}
