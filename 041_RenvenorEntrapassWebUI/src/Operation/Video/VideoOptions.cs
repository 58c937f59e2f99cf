/*
 * Carries one request to open a specific camera or display view, with its server, id, mode, item
 * kind and optional event time. Unless set, the kind is Camera.
 */
using System;

namespace Renvenor.Entrapass.Web.UI.Operation.Video
{
public class VideoOptions
{
    public string ServerName { get; set; }
    public int Id { get; set; }
    public CameraMode CameraMode { get; set; }
    public CVideoDataObject.DataType DataType { get; set; } = 
        CVideoDataObject.DataType.Camera;
    public DateTime? EventTime { get; set; }
}
}
