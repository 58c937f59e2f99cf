/*
 * Copies an HTTP response body into a file chunk by chunk, so a large download is never held whole
 * in memory. The request returns as soon as headers arrive. The status is then checked, and the
 * loop reports the fraction received against the declared content length.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.Web.Business.Services
{
    /// <summary>
    /// Downloads a file over HTTP, reporting the part received (0 to 1) when the server gives the
    /// length.
    /// </summary>
    public class Http
    {
        /// <summary>
        /// Size of each read and write. A 200000-byte body takes three passes: 81920, 81920 and
        /// 36160 bytes.
        /// </summary>
        private const int BufferSize = 81920;

        public async Task DownloadAsync(string uri, string path, CancellationToken cancellationToken, IProgress<float> progress = null)
        {
            using (var client = new HttpClient())
            using (var response = await client.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
            {
                // A failing status throws here, before the FileStream opens, so no target file is
                // created or truncated.
                response.EnsureSuccessStatusCode();
                long? length = response.Content.Headers.ContentLength;
                using (var source = await response.Content.ReadAsStreamAsync())
                using (var target = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    var buffer = new byte[BufferSize];
                    long received = 0;
                    int read;
                    while ((read = await source.ReadAsync(buffer, 0, buffer.Length, cancellationToken)) > 0)
                    {
                        await target.WriteAsync(buffer, 0, read, cancellationToken);
                        received += read;
                        // A missing or zero length skips reporting, because null > 0 is false for
                        // a nullable long. This also avoids dividing by zero.
                        if (length > 0)
                        {
                            progress?.Report((float)received / length.Value);
                        }
                    }
                }
            }
        }
    }
}
