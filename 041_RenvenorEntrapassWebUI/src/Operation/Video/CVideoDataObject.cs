/*
 * Defines a serializable record describing one video item (a video server, camera, preset or
 * view), with its connection, login and display fields. It is exposed through a Nevron data format
 * named "VideoDataFormat". The format's two callbacks turn a record into bytes and back using
 * Nevron's binary persistency. The serializer writes the whole object, so any property added here
 * is carried through that round trip.
 */
using System;
using System.Linq;
using Nevron.Nov.Serialization;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Operation.Video
{
[Serializable]
public class CVideoDataObject
{
    /// <summary>
    /// Kind of item the record describes; VideoOptions defaults to Camera.
    /// </summary>
    public enum DataType { VideoServer, Camera, Preset, View }

    /// <summary>
    /// Built once per process as a static field; the lambdas only forward to the private callbacks
    /// below, which do the byte conversion.
    /// </summary>
    public static readonly NDataFormat DataFormat = NDataFormat.Create("VideoDataFormat",
        (format, obj) => SerializeDataObject(format, obj),
        (format, bytes) => DeserializeDataObject(format, bytes));
    
    public string ExtraInfo { get; set; }
    public DataType VideoDataType { get; set; }
    public string ServerName { get; set; }
    public string CameraName { get; set; }
    public string Id { get; set; }
    public int PkCamera { get; set; }
    public bool IsPTZCamera { get; set; }
    public int CameraIcon { get; set; }
    public int CameraNumber { get; set; }
    public int CameraState { get; set; }
    public float DvrLocalTimeToUtcDelta { get; set; }
    public string DescriptionPresetSequence { get; set; }
    public string DomainAddress { get; set; }
    public string IpAddress { get; set; }
    public string CommPort { get; set; }
    public string IpPort { get; set; }
    public string SecureConnection { get; set; }
    public string AlternateDomainAddress { get; set; }
    public string AlternateIpAddress { get; set; }
    public string AlternateCommPort { get; set; }
    public string AlternateIpPort { get; set; }
    public string AlternateSecureConnection { get; set; }
    public string LoginName { get; set; }
    public bool Online { get; set; }
    public string Password { get; set; }
    public string Preset { get; set; }
    public string DvrVendor { get; set; }
    public string WanMode { get; set; }
    public string PresetIndex { get; set; }
    public int ViewId { get; set; }

    /// <summary>
    /// Returns null instead of bytes when the object is null or not a CVideoDataObject. Otherwise
    /// it returns the full binary image produced by NSerializer.
    /// </summary>
    private static byte[] SerializeDataObject(NDataFormat format, object obj)
    {
        CVideoDataObject dataObject = obj as CVideoDataObject;
        if (dataObject == null)
            return null;

        // The stream is disposed after ToArray has copied its contents out.
        using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
        {
            new NSerializer().SaveToStream(dataObject, stream, ENPersistencyFormat.Binary);
            return stream.ToArray();
        }
    }

    /// <summary>
    /// Copies the bytes into a fresh stream and loads them back. A null array throws at
    /// bytes.Length before anything is read.
    /// </summary>
    private static object DeserializeDataObject(NDataFormat format, byte[] bytes)
    {
        using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
        {
            stream.Write(bytes, 0, bytes.Length);
            // Writing leaves the position at the end, so without this rewind the deserializer
            // would start reading past the data.
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            // The cast throws if the bytes hold some other object type.
            return (CVideoDataObject)new NDeserializer().LoadFromStream(stream, ENPersistencyFormat.Binary);
        }
    }
}
}
