/*
 * Prepares an HTTP PUT request to the recorder's web service without sending it. The NVR login is
 * attached both as a Basic authorization header and as network credentials, and the caller must
 * write any body and read the response. Both methods build the same request; one returns it as
 * HttpWebRequest with a long 100-Continue wait, the other as a plain WebRequest.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.CalraNia
{
    using System;
    using System.Net;
    using System.Text;
    using static Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.CalraNia.Constant;

    /// <summary>
    /// Class ADLoginServices.
    /// Implements the <see cref="Infrastructure.NewQueries.Video.CalraNia.ADILoginService" />
    /// </summary>
    /// <seealso cref="Infrastructure.NewQueries.Video.CalraNia.ADILoginService" />
    public class ADLoginServices : ADILoginService
    {
        /// <summary>
        /// Logins the request.
        /// </summary>
        /// <returns>HttpWebRequest.</returns>
        /// <exception cref="Exception"></exception>
        public HttpWebRequest LoginRequest(ADLoginOptions adLoginOptions)
        {
            try
            {
                // For an http URI, WebRequest.Create returns an HttpWebRequest, which the cast
                // relies on. A bad address or port makes the Uri constructor throw.
                System.Net.HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(string.Format(Constant.nvrURL, adLoginOptions.IpAddress, adLoginOptions.Port)));
                byte[] credentials = Encoding.UTF8.GetBytes(($"{adLoginOptions.NvrUsername}:{adLoginOptions.NvrPassword}").ToCharArray());
                request.Headers["Authorization"] = "Basic " + Convert.ToBase64String(credentials);
                request.Credentials = new NetworkCredential(adLoginOptions.NvrUsername, adLoginOptions.NvrPassword);
                request.Method = "PUT";
                // ContinueTimeout is in milliseconds, so 200000 lets the request wait up to 200
                // seconds for a 100-Continue reply before sending the body.
                request.ContinueTimeout = 200000;
                return request;
            }
            catch (Exception)
            {
                // Every failure is replaced by a bare Exception with no message or inner
                // exception, so the cause never reaches the caller.
                throw new Exception();
            }
        }

        /// <summary>
        /// Logins the request.
        /// </summary>
        /// <returns>WebRequest.</returns>
        /// <exception cref="Exception"></exception>
        public WebRequest LoginRequest1(ADLoginOptions adLoginOptions)
        {
            try
            {
                System.Net.WebRequest request = HttpWebRequest.Create(new Uri(string.Format(Constant.nvrURL, adLoginOptions.IpAddress, adLoginOptions.Port)));

                byte[] credentials = Encoding.UTF8.GetBytes(($"{adLoginOptions.NvrUsername}:{adLoginOptions.NvrPassword}").ToCharArray());
                request.Headers["Authorization"] = "Basic " + Convert.ToBase64String(credentials);
                request.Credentials = new NetworkCredential(adLoginOptions.NvrUsername, adLoginOptions.NvrPassword);
                request.Method = "PUT";
                return request;
            }
            catch (Exception)
            {
                throw new Exception();
            }
        }
    }
}
