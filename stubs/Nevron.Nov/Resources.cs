// Stand-in for the Nevron Open Vision library (Nevron.Nov): embedded resources. Plain, nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;

namespace Nevron.Nov
{
    /// <summary>Holds the bytes of a resource set and the resources registered over them.</summary>
    public class NEmbeddedResourceContainer
    {
        readonly MemoryStream data = new MemoryStream();
        readonly Dictionary<string, NEmbeddedResource> resources = new Dictionary<string, NEmbeddedResource>();

        protected void AddByteArray(byte[] bytes)
        {
            data.Write(bytes, 0, bytes.Length);
        }

        protected void RegisterResource(NEmbeddedResource resource)
        {
            resource.Container = this;
            resources[resource.Name] = resource;
        }

        public byte[] GetBytes(int offset, int length)
        {
            var result = new byte[length];
            Array.Copy(data.GetBuffer(), offset, result, 0, length);
            return result;
        }
    }

    /// <summary>One item (image, font…) stored in a container's data, from Offset for Length bytes.</summary>
    public class NEmbeddedResource
    {
        public NEmbeddedResource(string name, int offset, int length)
        {
            Name = name;
            Offset = offset;
            Length = length;
        }

        public string Name { get; }
        public int Offset { get; }
        public int Length { get; }
        public NEmbeddedResourceContainer Container { get; internal set; }

        public byte[] Data => Container.GetBytes(Offset, Length);

    }

    public class NEmbeddedResourceRef
    {
        public NEmbeddedResourceRef(NEmbeddedResource resource)
        {
            Resource = resource;
        }

        public NEmbeddedResource Resource { get; }
    }
}
