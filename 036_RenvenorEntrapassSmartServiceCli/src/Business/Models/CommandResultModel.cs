/*
 * Holds the outcome of a command as bindable properties on ModelBase: a numeric result code, text
 * output, two error messages and picture data with its type, length and version. Every property is
 * a thin wrapper that reads and writes through GetProperty and SetProperty under a key equal to
 * its own name.
 */
using System.Text;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// CommandResultModel
    /// </summary>
    public class CommandResultModel : ModelBase
    {
        /// <summary>
        /// ResultCode
        /// </summary>
        public int ResultCode
        {
            // The getter and setter must use the same key string; renaming the property without
            // changing both literals would leave it reading and writing under the old key.
            get { return GetProperty<int>("ResultCode"); }
            set { SetProperty(value, "ResultCode"); }
        }

        /// <summary>
        /// ResultBuffer
        /// </summary>
        public StringBuilder ResultBuffer
        {
            get { return GetProperty<StringBuilder>("ResultBuffer"); }
            set { SetProperty(value, "ResultBuffer"); }
        }

        /// <summary>
        /// PrimaryErrorText
        /// </summary>
        public string PrimaryErrorText
        {
            get { return GetProperty<string>("PrimaryErrorText"); }
            set { SetProperty(value, "PrimaryErrorText"); }
        }

        /// <summary>
        /// SecondaryErrorText
        /// </summary>
        public string SecondaryErrorText
        {
            get { return GetProperty<string>("SecondaryErrorText"); }
            set { SetProperty(value, "SecondaryErrorText"); }
        }

        /// <summary>
        /// ErrorVisible
        /// </summary>
        public string ErrorVisible
        {
            // ErrorVisible is stored as a string rather than a bool, so callers set and compare it
            // as text.
            get { return GetProperty<string>("ErrorVisible"); }
            set { SetProperty(value, "ErrorVisible"); }
        }

        /// <summary>
        /// ImageBuffer
        /// </summary>
        public byte[] ImageBuffer
        {
            get { return GetProperty<byte[]>("ImageBuffer"); }
            set { SetProperty(value, "ImageBuffer"); }
        }

        /// <summary>
        /// PictureType
        /// </summary>
        public string PictureType
        {
            get { return GetProperty<string>("PictureType"); }
            set { SetProperty(value, "PictureType"); }
        }

        /// <summary>
        /// ImageLength
        /// </summary>
        public int  ImageLength
        {
            // ImageLength is kept under its own key, and nothing here ties it to the length of
            // ImageBuffer, so code that sets one must also set the other to keep them matching.
            get { return GetProperty<int>("ImageLength"); }
            set { SetProperty(value, "ImageLength"); }
        }

        /// <summary>
        /// PictureVersion
        /// </summary>
        public string PictureVersion
        {
            get { return GetProperty<string>("PictureVersion"); }
            set { SetProperty(value, "PictureVersion"); }
        }
    }
}
