/*
 * Defines the camera playback contract and the camera settings it works from. CameraBase declares
 * Play and Stop, exposes an image box that only subclasses can assign, and holds a list of
 * CameraStructure entries. CameraBase<T> adds a typed video wrapper field and an XML-producing
 * hook for subclasses. CameraStructure is a flat record of camera settings, almost all held as
 * strings, with IsPtz derived from the camera type.
 */
using System;
using System.Collections.Generic;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
using Renvenor.Entrapass.Web.UI.VideoApi.Wrapper;

namespace Renvenor.Entrapass.Web.UI.VideoApi
{
    public abstract class CameraBase
    {
        #region Fields

        private NImageBox _videoContainer;
        /// <summary>
        /// Nothing in this class reads or writes this flag; only subclasses set and check it.
        /// </summary>
        protected bool IsInit;

        #endregion

        #region Public Methods

        /// <summary>
        /// With the defaults, startDate is default(DateTime), the earliest DateTime value, and
        /// duration is TimeSpan.Zero, so an implementation cannot tell an omitted start date from
        /// an explicit one with that value.
        /// </summary>
        public abstract void Play(bool playback, List<DvrModel> dvrModels, bool replay = false, DateTime startDate = new DateTime(), TimeSpan duration = new TimeSpan());
        public abstract void Stop(bool fullRelease);

        #endregion

        #region Public Properties

        /// <summary>
        /// Outside code can only read the container, and it reads null until a subclass assigns it.
        /// </summary>
        public NImageBox VideoContainer
        {
            get { return _videoContainer; }
            protected set { _videoContainer = value; }
        }

        public List<CameraStructure> CameraInfoList { get; set; }

        #endregion
    }

    public abstract class CameraBase<T> : CameraBase where T : VideoWrapperBase
    {
        #region Private Fields

        /// <summary>
        /// This class never assigns the wrapper, so each subclass sets it before using it.
        /// </summary>
        protected T VideoWrapper;

        #endregion

        #region Protected Methods

        protected abstract string GetXml();

       

        /// <summary>
        /// Does nothing, whatever fullRealase is; any release of the wrapper or container happens
        /// only in a subclass override.
        /// </summary>
        public override void Stop(bool fullRealase)
        {
        }

        #endregion
    }

    public class CameraStructure
    {
        /// <summary>
        /// //2019-09-19_16:01:51±UTC-10:00
        /// </summary>
        public string DVRLocalTimeToUTCDelta { get; set; }
        public string Vendor { get; set; }
        public string Position { get; set; }
        public string ViewType { get; set; }
        public string Online { get; set; }
        public string IPAddress { get; set; }
        public string LoginName { get; set; }
        public string DomainName { get; set; }
        public string Password { get; set; }
        public string TimeZone { get; set; }
        public string IPPort { get; set; }
        public string CommPort { get; set; }
        public string MatrixDeviceFail { get; set; }
        public string PkMatrix { get; set; }
        public string CameraDeviceFail { get; set; }
        public string PkCamera { get; set; }
        public string CameraNumber { get; set; }
        public string ExtraInfo { get; set; }
        public string CameraType { get; set; }
        public bool IsPtz
        {
            get
            {
                // True only for an exact, case-sensitive match of "PTZ" or "1"; null gives false
                // without throwing, and values such as "ptz" or " 1" give false.
                return CameraType != null && (CameraType.Equals("PTZ") || CameraType.Equals("1"));
            }
        }
        public string PresetCount { get; set; }
        public string PatternCount { get; set; }
        public string Preset { get; set; }
        public string Sequence { get; set; }
        public string CameraState { get; set; }
        public string CameraHide { get; set; }
        public string CameraIcon { get; set; }
        public string PkGraphic { get; set; }
        public string HScroll { get; set; }
        public string VScroll { get; set; }
        public string MustLoginAPI { get; set; }
        public string DescriptionMatrixGraphic { get; set; }
        public string DescriptionCamera { get; set; }
        public string DescriptionPresetSequence { get; set; }
        public string Granted { get; set; }
        public string Model { get; set; }
        public string WanMode { get; set; }
        public string SecureConnection { get; set; }
        public string VideoExportFormat { get; set; }
        public string FileExtensionAutoAdjust { get; set; }
        public string FileNameNative { get; set; }
        public string FileNameAVI { get; set; }
        public string RetryNumberMax { get; set; }
        public string RetryDelay { get; set; }
        public string ExportID { get; set; }
        public bool isConnected { get; set; }
    }
}
