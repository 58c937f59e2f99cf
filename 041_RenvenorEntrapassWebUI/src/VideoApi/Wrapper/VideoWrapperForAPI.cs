/*
 * Runs a caller's callback over and over on a thread-pool task until the token is cancelled or
 * Release clears the stored callback; each instance joins a static list when constructed and
 * leaves it on Release.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.VideoApi.Wrapper;

public class VideoWrapperForAPI
{
	public delegate void SetBuffer();

	public SetBuffer setBuffer;

	private static List<VideoWrapperForAPI> Wrappers { get; set; }

	static VideoWrapperForAPI()
	{
		Wrappers = new List<VideoWrapperForAPI>();
	}

	public VideoWrapperForAPI()
	{
		Wrappers.Add(this);
	}

	public void Release(bool fullRelease = false)
	{
		// Clearing the callback makes a running GetVideo loop stop before its next call.
		setBuffer = null;
		Wrappers.Remove(this);
	}

	public void GetVideo(SetBuffer callback, CancellationToken token)
	{
		Task.Run(delegate
		{
			try
			{
				setBuffer = callback;
				while (!token.IsCancellationRequested)
				{
					// The callback is read once into a local, so a concurrent Release cannot null
					// it between the check and the call.
					SetBuffer current = setBuffer;
					if (current == null)
					{
						break;
					}
					current();
				}
			}
			catch (Exception)
			{
				ApplicationContext.Current.WindowManager.ShowError(SR.CommunicationError, SR.CouldNotConnectToServer);
			}
		}, token);
	}
}
