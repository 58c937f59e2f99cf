/*
 * Checks that a generated image member of CResources yields a loaded image and that its resource
 * is registered with the shared CResources instance.
 */
using Renvenor.Entrapass.Web.UI.Resources;
using Xunit;

namespace Renvenor.Tests.Resources
{
    public class CResourcesTests
    {
        [Fact]
        public void ImageMemberGivesAnImageFromTheRegisteredResource()
        {
            var image = CResources.Image_Various_ok_normal_small_png;

            Assert.Equal(1, image.Width);
            Assert.Same(CResources.Instance, CResources.RIMG_Various_ok_normal_small_png.Container);
        }
    }
}
