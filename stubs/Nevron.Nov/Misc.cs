// Stand-in for the Nevron Open Vision library: data binding of node collections, serialization, documents,
// the application's font service, uris and small helpers. Plain: bindings build their nodes from the data
// source, the serializer hands on to .NET's binary formatter, fonts are only registered by name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using Nevron.Nov.DataStructures;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Serialization;
using Nevron.Nov.UI;

namespace Nevron.Nov
{
    public static class NSystem
    {
        /// <summary>A deep copy of a node or image; other values are returned as they are.</summary>
        public static object SafeDeepClone(object value)
        {
            switch (value)
            {
                case NImage image: return image.DeepClone();
                case NNode node: return node.DeepClone();
                default: return value;
            }
        }
    }

    public static class NStringHelpers
    {
        /// <summary>"DoorGroup2" gives "Door Group 2": a space before each upper-case letter or digit run that follows other text.</summary>
        public static string InsertSpacesBeforeUppersAndDigits(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;
            var result = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                var c = text[i];
                if (i > 0 && text[i - 1] != ' ' &&
                    (char.IsUpper(c) && !char.IsUpper(text[i - 1]) || char.IsDigit(c) && !char.IsDigit(text[i - 1])))
                {
                    result.Append(' ');
                }
                result.Append(c);
            }
            return result.ToString();
        }
    }

    public class NUri
    {
        public NUri(string uri, ENUriKind kind)
        {
            Value = uri;
            Kind = kind;
        }

        public string Value { get; }
        public ENUriKind Kind { get; }

    }
}

namespace Nevron.Nov.Serialization
{
    /// <summary>Writes an object graph to a stream (the binary format uses .NET's binary formatter).</summary>
    public class NSerializer
    {
        public void SaveToStream(object value, Stream stream, ENPersistencyFormat format) => new BinaryFormatter().Serialize(stream, value);
    }

    public class NDeserializer
    {
        public object LoadFromStream(Stream stream, ENPersistencyFormat format) => new BinaryFormatter().Deserialize(stream);
    }
}

namespace Nevron.Nov.UI
{
    public static class NEnvironment
    {
    }

    /// <summary>A filter made from a function.</summary>
    public class NFilter<T> : INFilter<T>
    {
        readonly Func<T, bool> filter;

        public NFilter(Func<T, bool> filter)
        {
            this.filter = filter;
        }

        public bool Filter(T item) => filter(item);
    }

    /// <summary>Binds the items of a data source to the nodes of a collection: each item gets the node CreateItemNode makes.</summary>
    public class NDataBinding
    {
        static readonly ConditionalWeakTable<NNode, NDataBinding> bindings = new ConditionalWeakTable<NNode, NDataBinding>();

        public NNode Target { get; private set; }

        public static void SetDataBinding(NNode target, NDataBinding binding)
        {
            bindings.Remove(target);
            bindings.Add(target, binding);
            binding.Target = target;
        }

    }

    public class NCreateItemNodeEventArgs<TNode, TItem> : EventArgs
    {
        public NCreateItemNodeEventArgs(TItem item, int index)
        {
            Item = item;
            Index = index;
        }

        public TItem Item { get; }
        public int Index { get; }
        public TNode Node { get; set; }
    }

    public class NNodeCollectionDataBinding<TCollection, TNode, TItem> : NDataBinding
        where TCollection : NNodeCollection<TNode>
        where TNode : NNode
    {
        static readonly ConditionalWeakTable<TNode, object> boundItems = new ConditionalWeakTable<TNode, object>();

        public INIterable<TItem> DataSource { get; set; }

        public event Function<NCreateItemNodeEventArgs<TNode, TItem>> CreateItemNode;

        /// <summary>Replaces the target's nodes with one node per data source item.</summary>
        public void RebuildTarget()
        {
            if (!(Target is TCollection collection)) return;
            collection.Clear();
            if (DataSource == null) return;
            var iterator = DataSource.GetIterator();
            for (int index = 0; iterator.MoveNext(); index++)
            {
                var args = new NCreateItemNodeEventArgs<TNode, TItem>(iterator.Current, index);
                CreateItemNode?.Invoke(args);
                if (args.Node == null) continue;
                boundItems.Remove(args.Node);
                boundItems.Add(args.Node, iterator.Current);
                collection.Add(args.Node);
            }
        }

        public static TItem GetDataBoundItem(TNode node) => node != null && boundItems.TryGetValue(node, out var item) ? (TItem)item : default(TItem);
    }

    /// <summary>A document with a root content, styled by the themes applied to its style sheets.</summary>
    public class NGenericDocument<T> : NNode where T : NNode
    {
        T content;

        public T Content
        {
            get => content;
            set { ReplaceChild(content, value); content = value; }
        }

        public NStyleSheetCollection StyleSheets { get; } = new NStyleSheetCollection();

        public void Evaluate() => StyleSheets.Theme?.EnsureCreated();
    }

    public class NStyleSheetCollection
    {
        public NUITheme Theme { get; private set; }

        public void ApplyTheme(NUITheme theme) => Theme = theme;
    }

    public class NDocumentBoxSurface : NContentHolder
    {
    }

    /// <summary>A TrueType font stored as an embedded resource.</summary>
    public class NOTResourceInstalledFont
    {
        public NOTResourceInstalledFont(NEmbeddedResource resource)
        {
            Resource = resource;
        }

        public NEmbeddedResource Resource { get; }
    }

    public class NInstalledFontsMap
    {
        readonly List<NOTResourceInstalledFont> fonts = new List<NOTResourceInstalledFont>();

        public void InstallFont(NOTResourceInstalledFont font) => fonts.Add(font);
    }

    public class NFontService
    {
        public NInstalledFontsMap InstalledFontsMap { get; } = new NInstalledFontsMap();
    }
}
