/*
 * Two int flags, AppRunning and TcpRunning, read from a SaltoApp root. An element missing from the
 * reply leaves its flag at 0.
 */
using System.Xml.Serialization;

[XmlType(AnonymousType = true)]
[XmlRoot(ElementName = "SaltoApp", IsNullable = false, Namespace = "")]
public class SaltoAppDto
{
    [XmlElement(ElementName = "AppRunning")]
    public int AppRunning { get; set; }
    [XmlElement(ElementName = "TcpRunning")]
    public int TcpRunning { get; set; }

}
