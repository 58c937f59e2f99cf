/*
 * Managed copies of native composite-clip and incident-clip configuration structs, plus two
 * builder wrappers that each own a native handle. Each config class has an unsafe constructor that
 * takes a pointer to its native struct. It copies plain fields, reads some fields at fixed
 * 4-byte-word offsets, and turns native character buffers into strings. It also walks nested
 * native arrays, so CompositeClipConfig builds StreamDefinition, which builds
 * StreamDefinitionPart; StreamConfig builds StreamWaterMark; and IncidentClipConfig builds
 * IncidentItem and IncidentStreamDefinition objects. Parameterless constructors leave fields at
 * their defaults so callers can fill them through properties. The builders open their handle when
 * constructed, pass native progress reports to OnProgress through BuildProgress, and close the
 * handle once in Dispose.
 */
global using System;
global using System.Collections.Generic;
global using System.Linq;
global using System.Text;
global using System.Diagnostics;
global using System.Runtime.InteropServices;
global using System.Runtime.CompilerServices;

namespace SELRABEX.CompositeClipUtil;

/// <summary>
/// Holds one native watermark record; the pointer constructor copies the strings and the pixel
/// buffer out, so nothing here points back into native memory.
/// </summary>
public class StreamWaterMark : IDisposable
{
    private EStreamWaterMarkAlignment m_alignment;
    private float m_opacity;
	private String m_path = String.Empty;
	private byte[] m_watermark;
    /// <summary>
    /// The pointer constructor never fills this field; it compares the native format number
    /// instead, so Format stays empty unless a caller sets it.
    /// </summary>
    private String m_format = String.Empty;
    private UInt32 m_width;
    private UInt32 m_height;
	public unsafe StreamWaterMark(tagCcuStreamWaterMark* wm)
	{
        // Read by raw offset rather than by field name: the second 4-byte word is the alignment,
        // and the first word (read next) is reinterpreted as a float for opacity. Both offsets
        // must match the native layout.
        m_alignment = (EStreamWaterMarkAlignment)(*(Int32*)(((int*)wm) + 1));
		m_opacity = *(Single*)(((int*)wm) + 0);
		// new string(char*) reads up to the first null character, so the native path must be
		// null-terminated.
		m_path = new string(wm->_path);
		int k = 0;
		// The buffer is copied only when the native pointer is set and the format number is 1;
		// otherwise k stays 0 and Watermark stays null.
		if (wm->_watermark != null && wm->_format == 1)
		{
			k = (int)(wm->_width * wm->_height);
			// Size is 1.5 bytes per pixel, with the quarter rounded down. For 640x480, k = 307200
			// and k >> 2 = 76800, so k = 153600 + 307200 = 460800. For 5x3, k = 15 and (15 >> 2) *
			// 2 = 6, giving 21.
			k = ((k >> 2) * 2) + k;
		}
        if (k > 0)
        {
            m_watermark = new byte[k];
            // Marshal.Copy reads exactly k bytes from the native pointer, so the native buffer
            // must be at least that long.
            Marshal.Copy((IntPtr)wm->_watermark, m_watermark, 0, m_watermark.Length);
        }
        // Width and height are kept even when no buffer was copied.
        m_width = wm->_width;
        m_height = wm->_height;
	}
	public StreamWaterMark()
	{
	}
	private void Cleanup()
	{
	}
	public EStreamWaterMarkAlignment Alignment
	{
		get => m_alignment;
		set => m_alignment = value;
	}
	public Single Opacity
	{
		get => m_opacity;
		set => m_opacity = value;
	}
	public String Path
	{
		get => m_path;
		set => m_path = value;
	}
	public byte[] Watermark
	{
		get => m_watermark;
		set => m_watermark = value;
	}
	public String Format
	{
		get => m_format;
		set => m_format = value;
	}
    public UInt32 Width
    {
        get => m_width;
        set => m_width = value;
    }
    public UInt32 Height
    {
        get => m_height;
        set => m_height = value;
    }
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
			Cleanup();
	}
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}

/// <summary>
/// Managed copy of a native stream configuration, including one embedded watermark and an optional
/// array of further watermarks.
/// </summary>
public class StreamConfig : IDisposable
{
    private EStreamTypes m_streamTypes;
    private UInt32 m_width;
    private UInt32 m_height;
    private UInt32 m_HpaneCount;
    private UInt32 m_VpaneCount;
    private UInt32 m_videoQuality;
    private Int32 m_frameRate;
	private String m_container = String.Empty;
	private String m_videoCodec = String.Empty;
	private String m_audioCodec = String.Empty;
    private TimeSpan m_trimStart;
    private TimeSpan m_trimDuration;
    private UInt64 m_extendedConfig;
    private StreamWaterMark m_watermark;
	public unsafe StreamConfig(tagCcuCompositeStreamConf* sc)
	{
        // The first 4-byte word of the native struct holds the stream-type value, which is cast
        // straight to EStreamTypes.
        m_streamTypes = (EStreamTypes)(*(Int32*)sc);
        m_width = sc->_width;
        m_height = sc->_height;
        m_HpaneCount = sc->_HpaneCount;
        m_VpaneCount = sc->_VpaneCount;
        m_videoQuality = sc->_videoQuality;
        m_frameRate = sc->_frameRate;
		m_container = new string(sc->_container);
		m_videoCodec = new string(sc->_videoCodec);
		m_audioCodec = new string(sc->_audioCodec);
        // Trim and extended values are 64-bit reads at word offsets 162, 164 and 166 (bytes 648,
        // 656 and 664). Trim values are whole seconds here, unlike the millisecond times in
        // StreamDefinitionPart and IncidentItem.
        m_trimStart = TimeSpan.FromSeconds(((Int64*)(((int*)sc) + 162))[0]);
        m_trimDuration = TimeSpan.FromSeconds(((Int64*)(((int*)sc) + 164))[0]);
        m_extendedConfig = ((UInt64*)(((int*)sc) + 166))[0];
        // The primary watermark is stored inline at word offset 22 (byte 88), so its pointer is
        // computed from the config's own address rather than followed.
        m_watermark = new StreamWaterMark((tagCcuStreamWaterMark*)((void *)((int *)sc + 22)));
		int k;
		// With a zero count the list is never created and StreamWatermark stays null, so callers
		// must handle null and not just an empty list. Adding k to sc->_streamWatermark steps by
		// the size of the native watermark struct.
		if (sc->_streamWatermarkCount > 0)
		{
			m_streamWatermark = new List<StreamWaterMark>();
			for (k = 0; k < sc->_streamWatermarkCount; ++k)
				m_streamWatermark.Add(new StreamWaterMark(sc->_streamWatermark + k));
		}
	}
	/// <summary>
	/// Leaves Watermark and StreamWatermark null.
	/// </summary>
	public StreamConfig()
	{
	}
	private void Cleanup()
	{
	}
    /// <summary>
    /// Stays null until the pointer constructor finds at least one extra watermark or a caller
    /// assigns a list.
    /// </summary>
    private IList<StreamWaterMark> m_streamWatermark;
	public EStreamTypes StreamTypes
	{
		get => m_streamTypes;
		set => m_streamTypes = value;
	}
    public UInt32 Width
    {
        get => m_width;
        set => m_width = value;
    }
    public UInt32 Height
    {
        get => m_height;
        set => m_height = value;
    }
    public UInt32 HpaneCount
    {
        get => m_HpaneCount;
        set => m_HpaneCount = value;
    }
    public UInt32 VpaneCount
    {
        get => m_VpaneCount;
        set => m_VpaneCount = value;
    }
    public UInt32 VideoQuality
    {
        get => m_videoQuality;
        set => m_videoQuality = value;
    }
    public Int32 FrameRate
    {
        get => m_frameRate;
        set => m_frameRate = value;
    }
	public String Container
	{
		get => m_container;
		set => m_container = value;
	}
	public String VideoCodec
	{
		get => m_videoCodec;
		set => m_videoCodec = value;
	}
	public String AudioCodec
	{
		get => m_audioCodec;
		set => m_audioCodec = value;
	}
    public TimeSpan TrimStart
    {
        get => m_trimStart;
        set => m_trimStart = value;
    }
    public TimeSpan TrimDuration
    {
        get => m_trimDuration;
        set => m_trimDuration = value;
    }
    public UInt64 ExtendedConfig
    {
        get => m_extendedConfig;
        set => m_extendedConfig = value;
    }
    public StreamWaterMark Watermark
    {
        get => m_watermark;
        set => m_watermark = value;
    }
	public IList<StreamWaterMark> StreamWatermark
	{
		get => m_streamWatermark;
		set => m_streamWatermark = value;
	}
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
			Cleanup();
	}
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}

/// <summary>
/// One segment of a stream: a source string, a stream number, and a start and duration.
/// </summary>
public class StreamDefinitionPart : IDisposable
{
	private String m_source = String.Empty;
    private UInt32 m_stream;
    private TimeSpan m_start;
    private TimeSpan m_duration;
	public unsafe StreamDefinitionPart(tagCcuCompositeClipStreamDefPart* part)
	{
		m_source = new string(part->_source);
        m_stream = part->_stream;
        // Start and duration are 64-bit millisecond counts at word offsets 132 and 134 (bytes 528
        // and 536). For example, a stored 90500 becomes 1 min 30.5 s.
        m_start = TimeSpan.FromMilliseconds(((UInt64*)(((int*)part) + 132))[0]);
        m_duration = TimeSpan.FromMilliseconds(((UInt64*)(((int*)part) + 134))[0]);
	}
	public StreamDefinitionPart()
	{
	}
	private void Cleanup()
	{
	}
	public String Source
	{
		get => m_source;
		set => m_source = value;
	}
    public UInt32 Stream
    {
        get => m_stream;
        set => m_stream = value;
    }
    public TimeSpan Start
    {
        get => m_start;
        set => m_start = value;
    }
    public TimeSpan Duration
    {
        get => m_duration;
        set => m_duration = value;
    }
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
			Cleanup();
	}
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}

public class StreamDefinition : IDisposable
{
    private EStreamType m_type;
    private IList<StreamDefinitionPart> m_parts = new List<StreamDefinitionPart>();
	public unsafe StreamDefinition(tagCcuCompositeClipStreamDef* definition)
	{
        // Only native type 0 maps to STREAM_INPLACE. Every other number becomes STREAM_NONETYPE,
        // so the original value is not kept.
        switch (definition->_type)
        {
            case 0:
                m_type = EStreamType.STREAM_INPLACE;
                break;
            default:
                m_type = EStreamType.STREAM_NONETYPE;
                break;
        }
		// With a zero count the empty list from the field initializer is kept, so Parts is not
		// null after this constructor.
		if (definition->_partsCount > 0)
		{
			m_parts = new List<StreamDefinitionPart>();
			for (UInt32 k = 0; k < definition->_partsCount; ++k)
				m_parts.Add(new StreamDefinitionPart(definition->_parts + k));
		}
	}
	public StreamDefinition()
	{
	}
	private void Cleanup()
	{
	}
	public EStreamType Type
	{
		get => m_type;
		set => m_type = value;
	}
	public IList<StreamDefinitionPart> Parts
	{
		get => m_parts;
		set => m_parts = value;
	}
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
			Cleanup();
	}
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}

public class CompositeClipConfig : IDisposable
{
	private String m_destinationFile = String.Empty;
	private IList<StreamDefinition> m_streams = new List<StreamDefinition>();
	public unsafe CompositeClipConfig(tagCcuCompositeClipConf* cc)
	{
		m_destinationFile = new string(cc->_destinationFile);
		m_streams = new List<StreamDefinition>();
		// Walks _streamsCount entries of the native array; a zero count leaves an empty list, not
		// null.
		for (UInt32 k = 0; k < cc->_streamsCount; ++k)
			m_streams.Add(new StreamDefinition(cc->_streams + k));
	}
	public CompositeClipConfig()
	{
	}
	private void Cleanup()
	{
	}
	public String DestinationFile
	{
		get => m_destinationFile;
		set => m_destinationFile = value;
	}
	public IList<StreamDefinition> Streams
	{
		get => m_streams;
		set => m_streams = value;
	}
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
			Cleanup();
	}
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}

public partial class CompositeClipBuilder : IDisposable
{
	/// <summary>
	/// Multicast list behind OnProgress; it is null while nobody is subscribed.
	/// </summary>
	private BuildProgressHandlerOut m_onProgress;
	/// <summary>
	/// The field initializer opens the native handle, so every instance, even an unused one, holds
	/// a handle until Dispose.
	/// </summary>
	private unsafe void* m_builder = CcuOpen();
	public unsafe CompositeClipBuilder()
	{
	}
	private unsafe void CloseBuilder()
	{
		CcuClose(m_builder);
	}
	public event BuildProgressHandlerOut OnProgress
	{
		// Synchronized locks on the instance, so concurrent add and remove calls cannot overwrite
		// each other's Combine or Remove result.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			m_onProgress = (BuildProgressHandlerOut)Delegate.Combine(m_onProgress, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			m_onProgress = (BuildProgressHandlerOut)Delegate.Remove(m_onProgress, value);
		}
	}
	[SpecialName]
	protected void raise_OnProgress(string file, EProgressStatus status, float overallProgress, float phaseProgress)
	{
		// Copying the delegate to a local first means an unsubscribe on another thread between the
		// check and the call cannot leave obj null.
		BuildProgressHandlerOut obj = m_onProgress;
		if (obj != null)
			obj(file, status, overallProgress, phaseProgress);
	}
	/// <summary>
	/// Adapts a native progress report: it converts the null-terminated file name to a string and
	/// casts the native status number to EProgressStatus, so both enums must share numeric values.
	/// It uses the same local-copy guard as raise_OnProgress.
	/// </summary>
	private unsafe void BuildProgress(Char* file, compositecliputil.Status status, Single overallProgress, Single phaseProgress, void* user)
	{
		string prtt = new string(file);
		BuildProgressHandlerOut obj = m_onProgress;
		if (obj != null)
			obj(prtt, (EProgressStatus)status, overallProgress, phaseProgress);
	}
	/// <summary>
	/// Passes the current handle to the native cancel. Dispose sets the handle to null, so Cancel
	/// belongs before Dispose.
	/// </summary>
	public unsafe void Cancel()
	{
		CcuCancel(m_builder);
	}
	protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Setting the handle to null after closing makes a second Dispose skip the close instead
		// of closing the same handle twice.
		if (disposing && m_builder != null)
		{
			CcuClose(m_builder);
			m_builder = null;
		}
	}
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}

public class Utils : IDisposable
{
	/// <summary>
	/// The private constructor blocks creating instances from outside the class.
	/// </summary>
	private Utils()
	{
	}
	private void Cleanup()
	{
	}
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
	}
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}

/// <summary>
/// One timed entry of an incident clip: a type, a presentation time and two text fields.
/// </summary>
public class IncidentItem : IDisposable
{
    private EIncidentItem m_type;
    private TimeSpan m_pts;
	private String m_data = String.Empty;
	private String m_notes = String.Empty;
	public unsafe IncidentItem(tagCcuIncidentItem* ii)
	{
        // Type is the first 4-byte word; Pts is a 64-bit millisecond count at word offset 2 (byte
        // 8).
        m_type = (EIncidentItem)(*(Int32*)ii);
        m_pts = TimeSpan.FromMilliseconds(((UInt64*)(((int*)ii) + 2))[0]);
        m_data = new string(ii->_data);
        m_notes = new string(ii->_notes);
	}
	public IncidentItem()
	{
	}
	private void Cleanup()
	{
	}
	public EIncidentItem Type
	{
		get => m_type;
		set => m_type = value;
	}
    public TimeSpan Pts
    {
        get => m_pts;
        set => m_pts = value;
    }
	public String Data
	{
		get => m_data;
		set => m_data = value;
	}
	public String Notes
	{
		get => m_notes;
		set => m_notes = value;
	}
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
			Cleanup();
	}
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}

public class IncidentClipConfig : IDisposable
{
	private String m_destinationFile = String.Empty;
	private String m_name = String.Empty;
	private String m_notes = String.Empty;
	/// <summary>
	/// Objects made with the parameterless constructor default to true; the pointer constructor
	/// overwrites it.
	/// </summary>
	private Boolean m_trimSourceStreams = true;
	private IList<IncidentItem> m_items = new List<IncidentItem>();
	private IList<IncidentStreamDefinition> m_streams = new List<IncidentStreamDefinition>();
	public unsafe IncidentClipConfig(tagCcuIncidentClipConf* cc)
	{
		m_destinationFile = new string(cc->_destinationFile);
		m_name = new string(cc->_name);
		m_notes = new string(cc->_notes);
        // Any nonzero native value counts as true.
        m_trimSourceStreams = cc->_trimSourceStreams != 0;
        // Items and Streams are always rebuilt as new lists, so both are non-null and empty when
        // their counts are 0.
        m_items = new List<IncidentItem>();
        for (UInt32 k = 0; k < cc->_itemsCount; ++k)
            m_items.Add(new IncidentItem(cc->_items + k));
		m_streams = new List<IncidentStreamDefinition>();
		for (UInt32 k = 0; k < cc->_streamsCount; ++k)
			m_streams.Add(new IncidentStreamDefinition(cc->_streams + k));
	}
	public IncidentClipConfig()
	{
	}
	private void Cleanup()
	{
	}
	public String DestinationFile
	{
		get => m_destinationFile;
		set => m_destinationFile = value;
	}
	public String Name
	{
		get => m_name;
		set => m_name = value;
	}
	public String Notes
	{
		get => m_notes;
		set => m_notes = value;
	}
	public Boolean TrimSourceStreams
	{
		// U1 selects the one-byte boolean form for interop.
		[return: MarshalAs(UnmanagedType.U1)]
		get => m_trimSourceStreams;
		[param: MarshalAs(UnmanagedType.U1)]
		set => m_trimSourceStreams = value;
	}
	public IList<IncidentItem> Items
	{
		get => m_items;
		set => m_items = value;
	}
	public IList<IncidentStreamDefinition> Streams
	{
		get => m_streams;
		set => m_streams = value;
	}
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
			Cleanup();
	}
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}

public partial class IncidentClipBuilder : IDisposable
{
	private BuildProgressHandlerOut m_onProgress;
	/// <summary>
	/// The handle comes from the incident-specific open call at construction and is closed with
	/// CcuIncidentBuilderClose in Dispose, not with CcuClose.
	/// </summary>
	private unsafe void* m_builder = CcuIncidentBuilderOpen();
	public unsafe IncidentClipBuilder()
	{
	}
	private unsafe void CloseBuilder()
	{
		CcuIncidentBuilderClose(m_builder);
	}
	public event BuildProgressHandlerOut OnProgress
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			m_onProgress = (BuildProgressHandlerOut)Delegate.Combine(m_onProgress, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			m_onProgress = (BuildProgressHandlerOut)Delegate.Remove(m_onProgress, value);
		}
	}
	[SpecialName]
	protected void raise_OnProgress(string file, EProgressStatus status, float overallProgress, float phaseProgress)
	{
		// The local copy keeps a concurrent unsubscribe from making obj null between the check and
		// the call.
		BuildProgressHandlerOut obj = m_onProgress;
		if (obj != null)
			obj(file, status, overallProgress, phaseProgress);
	}
	/// <summary>
	/// Same adapter as in CompositeClipBuilder: it copies the null-terminated name and casts the
	/// status number to EProgressStatus.
	/// </summary>
	private unsafe void BuildProgress(Char* file, compositecliputil.Status status, Single overallProgress, Single phaseProgress, void* user)
	{
		string prtt = new string(file);
		BuildProgressHandlerOut obj = m_onProgress;
		if (obj != null)
			obj(prtt, (EProgressStatus)status, overallProgress, phaseProgress);
	}
	public unsafe void Cancel()
	{
		// Dispose sets the handle to null, so Cancel belongs before Dispose.
		CcuIncidentCancel(m_builder);
	}
	protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Setting the handle to null after closing makes a repeated Dispose skip the second close.
		if (disposing && m_builder != null)
		{
			CcuIncidentBuilderClose(m_builder);
			m_builder = null;
		}
	}
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
