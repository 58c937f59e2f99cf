/*
 * Describes one component's features on top of DataComponentModel: its primary and secondary
 * names, whether it is defined, and the ids that link it to a gateway, site, graphic, video view
 * and cluster. Each property reads and writes through GetProperty and SetProperty under a key that
 * matches its name.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// ComponentFeaturesModel
    /// </summary>
    public class ComponentFeaturesModel : DataComponentModel
    {
        /// <summary>
        /// PrimaryName
        /// </summary>
        public string PrimaryName
        {
            get { return GetProperty<string>("PrimaryName"); }
            set { SetProperty(value, "PrimaryName"); }
        }
        
        /// <summary>
        /// SecondaryName
        /// </summary>
        public string SecondaryName
        {
            get { return GetProperty<string>("SecondaryName"); }
            set { SetProperty(value, "SecondaryName"); }
        }

        /// <summary>
        /// GatewayId
        /// </summary>
        public int GatewayId
        {
            // GatewayId and GatewayType sit under separate keys, so changing one does not update
            // the other.
            get { return GetProperty<int>("GatewayId"); }
            set { SetProperty(value, "GatewayId"); }
        }
        
        /// <summary>
        /// Define
        /// </summary>
        public bool Define
        {
            // The getter and setter both use the literal "Define"; if the two ever differ, a read
            // would miss the value just written.
            get { return GetProperty<bool>("Define"); }
            set { SetProperty(value, "Define"); }
        }

        /// <summary>
        /// SiteId
        /// </summary>
        public int SiteId
        {
            get { return GetProperty<int>("SiteId"); }
            set { SetProperty(value, "SiteId"); }
        }

        /// <summary>
        /// GatewayType
        /// </summary>
        public GatewayTypes GatewayType
        {
            // The enum goes through the same generic accessor as the int properties, with
            // GatewayTypes as the type argument on read.
            get { return GetProperty<GatewayTypes>("GatewayType"); }
            set { SetProperty(value, "GatewayType"); }
        }

        /// <summary>
        /// Graphic
        /// </summary>
        public int Graphic
        {
            get { return GetProperty<int>("Graphic"); }
            set { SetProperty(value, "Graphic"); }
        }

        /// <summary>
        /// VideoView
        /// </summary>
        public int VideoView
        {
            get { return GetProperty<int>("VideoView"); }
            set { SetProperty(value, "VideoView"); }
        }

        /// <summary>
        /// ClusterId
        /// </summary>
        public int ClusterId
        {
            get { return GetProperty<int>("ClusterId"); }
            set { SetProperty(value, "ClusterId"); }
        }
    }
}
