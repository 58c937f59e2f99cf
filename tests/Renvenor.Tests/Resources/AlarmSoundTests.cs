/*
 * Loads the alarm sound embedded in the resources assembly and checks that its header marks it as
 * a WAV file.
 */
using System.Reflection;
using Xunit;

namespace Renvenor.Tests.Resources
{
    public class AlarmSoundTests
    {
        [Fact]
        public void AlarmSoundLoadsFromTheResourcesAssembly()
        {
            // As 041's SoundPlayer: assembly by name, then the Sound manifest prefix and file name.
            var asm = Assembly.Load("Renvenor.Entrapass.Web.UI.Resources");
            using (var stream = asm.GetManifestResourceStream("Renvenor.Entrapass.Web.UI.Resources.Sound." + "WebPopUpAlarmSound.wav"))
            {
                Assert.NotNull(stream);
                var header = new byte[12];
                stream.Read(header, 0, 12);
                // Bytes 0 to 3 must read RIFF and bytes 8 to 11 WAVE; the length in bytes 4 to 7
                // is skipped.
                Assert.Equal("RIFFWAVE", System.Text.Encoding.ASCII.GetString(header, 0, 4) + System.Text.Encoding.ASCII.GetString(header, 8, 4));
            }
        }
    }
}
