namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video.Exacq
{
	/// <summary>
	/// Represents a DVR login response.
	/// </summary>
	public class LoginDto
	{
        /// <summary>
        /// key to identify the client to the Exacq server.  Must be used with requests
        /// </summary>
        public string SessionId { get; set; }
    }
}
