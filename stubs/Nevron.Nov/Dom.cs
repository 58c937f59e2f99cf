// Stand-in for the Nevron Open Vision library (Nevron.Nov.Dom): nodes, schemas, properties and
// their change events. Plain: values are kept and change events fire; expressions are stored.
using System;
using System.Collections;
using System.Collections.Generic;
using Nevron.Nov.DataStructures;

namespace Nevron.Nov
{
    public delegate void Function<T>(T arg);
}

namespace Nevron.Nov.Dom
{
    /// <summary>The value type of a slot.</summary>
    public class NDomType
    {
        public static readonly NDomType Boolean = new NDomType(typeof(bool));
        public static readonly NDomType Int16 = new NDomType(typeof(short));
        public static readonly NDomType Int32 = new NDomType(typeof(int));
        public static readonly NDomType Double = new NDomType(typeof(double));
        public static readonly NDomType String = new NDomType(typeof(string));
        public static readonly NDomType NColor = new NDomType(typeof(Graphics.NColor));

        public NDomType(Type type)
        {
            Type = type;
        }

        public Type Type { get; }

    }

    /// <summary>The set of properties (slots) a node type has; each type's schema extends its base's.</summary>
    public class NSchema
    {
        static readonly Dictionary<Type, NSchema> schemas = new Dictionary<Type, NSchema>();
        readonly Dictionary<string, NProperty> properties = new Dictionary<string, NProperty>();

        NSchema(Type domType, NSchema baseSchema)
        {
            DomType = domType;
            BaseSchema = baseSchema;
        }

        public Type DomType { get; }
        public NSchema BaseSchema { get; }

        public static NSchema Create(Type type, NSchema baseSchema)
        {
            lock (schemas)
            {
                var schema = new NSchema(type, baseSchema);
                schemas[type] = schema;
                return schema;
            }
        }

        public static NSchema GetSchema(Type type)
        {
            lock (schemas)
            {
                for (var t = type; t != null; t = t.BaseType)
                {
                    if (schemas.TryGetValue(t, out var schema))
                    {
                        return schema;
                    }
                }
            }
            return null;
        }

        public NProperty AddSlot(string name, NDomType type, object defaultValue)
        {
            var property = new NProperty(this, name, type.Type, defaultValue);
            properties[name] = property;
            return property;
        }

        public NProperty AddSlot(string name, Type type, object defaultValue) => AddSlot(name, new NDomType(type), defaultValue);

        public NProperty AddSlot(string name, Type type) => AddSlot(name, type, type.IsValueType ? Activator.CreateInstance(type) : null);

        /// <summary>A property whose value lives in a field of the node, read and written through the given functions.</summary>
        public NProperty AddMember(string name, NDomType type, object defaultValue, Func<NNode, object> getter, Action<NNode, object> setter)
        {
            var property = AddSlot(name, type, defaultValue);
            property.Getter = getter;
            property.Setter = setter;
            return property;
        }

        public void MakeContainer() => IsContainer = true;

        public bool IsContainer { get; private set; }

        public NProperty GetProperty(string name)
        {
            for (var schema = this; schema != null; schema = schema.BaseSchema)
            {
                if (schema.properties.TryGetValue(name, out var property))
                {
                    return property;
                }
            }
            return null;
        }

        public bool IsSameOrDerivedFrom(NSchema other)
        {
            for (var schema = this; schema != null; schema = schema.BaseSchema)
            {
                if (schema == other) return true;
            }
            return false;
        }

        readonly List<KeyValuePair<NEvent, Action<NEventArgs>>> eventHandlers = new List<KeyValuePair<NEvent, Action<NEventArgs>>>();

        public NChild AddChild(string name, Type type) => new NChild(this, name, type);

        public void AddEventHandler<T>(NEvent routedEvent, NEventHandler<T> handler) where T : NEventArgs
        {
            eventHandlers.Add(new KeyValuePair<NEvent, Action<NEventArgs>>(routedEvent, args => handler.Invoke((T)args)));
        }

        internal void InvokeClassHandlers(NEvent routedEvent, NEventArgs args)
        {
            for (var schema = this; schema != null; schema = schema.BaseSchema)
            {
                foreach (var pair in schema.eventHandlers)
                {
                    if (pair.Key == routedEvent) pair.Value(args);
                }
            }
        }
    }

    /// <summary>A named child slot of a schema (a child node kept under that name).</summary>
    public class NChild
    {
        internal NChild(NSchema schema, string name, Type type)
        {
            Schema = schema;
            Name = name;
            ChildType = type;
        }

        public NSchema Schema { get; }
        public string Name { get; }
        public Type ChildType { get; }
        public bool CreateOnDemand { get; private set; }
        public bool Nullable { get; private set; } = true;

        public void SetCreateOnDemand(bool value) => CreateOnDemand = value;
        public void SetNullable(bool value) => Nullable = value;
    }

    /// <summary>An event that travels from its target up through the ancestors.</summary>
    public class NEvent
    {
        /// <summary>The event of a change of any property or child.</summary>
        public static readonly NEvent ChangedCategoryEvent = new NEvent("Changed");

        public NEvent(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class NEventHandler<T> where T : NEventArgs
    {
        readonly Function<T> function;

        public NEventHandler(Function<T> function)
        {
            this.function = function;
        }

        public void Invoke(T args) => function(args);

        internal Function<T> Function => function;
    }

    /// <summary>One slot of a schema: name, value type, default value and its layout flags.</summary>
    public class NProperty
    {
        internal NProperty(NSchema schema, string name, Type valueType, object defaultValue)
        {
            Schema = schema;
            Name = name;
            ValueType = valueType;
            DefaultValue = defaultValue;
        }

        public NSchema Schema { get; }
        public string Name { get; }
        public Type ValueType { get; }
        public object DefaultValue { get; private set; }
        public bool AffectsDisplay { get; private set; }
        public bool AffectsMeasure { get; private set; }
        public bool AffectsArrange { get; private set; }
        public bool Styleable { get; private set; }
        public bool Inherited { get; private set; }

        /// <summary>Called on the node after its value of this property changed.</summary>
        internal Action<NNode, NValueChangeData> Changed;

        public void SetAffectsDisplay(bool value) => AffectsDisplay = value;
        public void SetAffectsMeasure(bool value) => AffectsMeasure = value;
        public void SetAffectsArrange(bool value) => AffectsArrange = value;
        public void SetStyleable(bool value) => Styleable = value;
        public void SetInherited(bool value) => Inherited = value;

        internal Func<NNode, object> Getter;
        internal Action<NNode, object> Setter;
        NEvent valueChangedEvent;

        /// <summary>Raised (routed) on a node whose value of this property changed.</summary>
        public NEvent ValueChangedEvent => valueChangedEvent ?? (valueChangedEvent = new NEvent(Name + "Changed"));

        public void AddValueChangedCallback(Action<NNode, NValueChangeData> callback) => Changed += callback;

        /// <summary>Stores a value on the node directly, raising no change event.</summary>
        public void MemberValueSetter(NNode node, object value) => node.StoreValue(this, value);

    }

    /// <summary>An expression bound to a property (kept, not evaluated).</summary>
    public class NFx
    {
    }

    public class NFormulaFx : NFx
    {
        public NFormulaFx(string formula)
        {
            Formula = formula;
        }

        public string Formula { get; }
    }

    public class NBindingFx : NFx
    {
        public NBindingFx(NNode source, NProperty property)
        {
            Source = source;
            Property = property;
        }

        public NNode Source { get; }
        public NProperty Property { get; }
    }

    public class NValueChangeData
    {
        public NValueChangeData(NProperty property, object oldValue, object newValue)
        {
            Property = property;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public NProperty Property { get; }
        public object OldValue { get; }
        public object NewValue { get; }
    }

    public class NEventArgs : EventArgs
    {
        public NEventArgs()
        {
        }

        public NEventArgs(NNode targetNode)
        {
            TargetNode = targetNode;
            CurrentTargetNode = targetNode;
        }

        public NEventArgs(NEvent routedEvent, NNode targetNode) : this(targetNode)
        {
            Event = routedEvent;
        }

        public NEvent Event { get; }

        public NNode TargetNode { get; set; }
        public NNode CurrentTargetNode { get; set; }
        public bool Cancel { get; set; }
        public bool PropagationStopped { get; private set; }

        public void StopPropagation() => PropagationStopped = true;
    }

    public class NValueChangeEventArgs : NEventArgs
    {
        public NValueChangeEventArgs(NNode node, NValueChangeData data)
            : base(node)
        {
            Property = data.Property;
            OldValue = data.OldValue;
            NewValue = data.NewValue;
        }

        public NProperty Property { get; }
        public object OldValue { get; }
        public object NewValue { get; }
        public object OldLocalValue => OldValue;
        public object NewLocalValue => NewValue;
        public object NewComputedValue => NewValue;
    }

    public class NInsertChildEventArgs : NEventArgs
    {
        public NInsertChildEventArgs(NNode parent, NNode inserted, int index)
            : base(parent)
        {
            InsertedNode = inserted;
            Index = index;
        }

        public NNode InsertedNode { get; }
        public int Index { get; }
    }

    public class NRemoveChildEventArgs : NEventArgs
    {
        public NRemoveChildEventArgs(NNode parent, NNode removed, int index)
            : base(parent)
        {
            RemovedNode = removed;
            Index = index;
        }

        public NNode RemovedNode { get; }
        public int Index { get; }
    }

    /// <summary>A node of the document tree: a parent, ordered children and property values.</summary>
    public class NNode
    {
        public static readonly NSchema NNodeSchema = NSchema.Create(typeof(NNode), null);

        Dictionary<NProperty, object> values = new Dictionary<NProperty, object>();
        Dictionary<NProperty, NFx> expressions = new Dictionary<NProperty, NFx>();
        List<NNode> childNodes = new List<NNode>();

        public NSchema Schema => NSchema.GetSchema(GetType());

        public NNode ParentNode { get; private set; }

        public object Tag { get; set; }

        public event Function<NValueChangeEventArgs> PropertyValueChanged;
        public event Function<NInsertChildEventArgs> ChildInserted;
        public event Function<NRemoveChildEventArgs> ChildRemoved;

        /// <summary>Raised before a property value changes; setting Cancel keeps the old value.</summary>
        public event Function<NEventArgs> Changing;

        /// <summary>Raised after a property value or the children changed.</summary>
        public event Function<NEventArgs> Changed;

        /// <summary>Raised after a child was added or removed.</summary>
        public event Function<NEventArgs> ChildrenChanged;

        #region Values

        public object GetValue(NProperty property)
        {
            if (property.Getter != null) return property.Getter(this);
            if (values.TryGetValue(property, out var value))
            {
                return value;
            }
            return property.DefaultValue;
        }

        public void SetValue(NProperty property, object value)
        {
            var oldValue = GetValue(property);
            if (Changing != null && !Equals(oldValue, value))
            {
                var args = new NValueChangeEventArgs(this, new NValueChangeData(property, oldValue, value));
                Changing(args);
                if (args.Cancel) return;
            }
            if (property.Setter != null) property.Setter(this, value);
            else values[property] = value;
            if (!Equals(oldValue, value))
            {
                OnPropertyValueChanged(new NValueChangeData(property, oldValue, value));
            }
        }

        public void SetLocalValue(NProperty property, object value) => SetValue(property, value);

        /// <summary>Stores the value without raising any change event.</summary>
        internal void StoreValue(NProperty property, object value)
        {
            if (property.Setter != null) property.Setter(this, value);
            else values[property] = value;
        }

        public void ClearValue(NProperty property)
        {
            if (values.ContainsKey(property))
            {
                var oldValue = values[property];
                values.Remove(property);
                if (!Equals(oldValue, property.DefaultValue))
                {
                    OnPropertyValueChanged(new NValueChangeData(property, oldValue, property.DefaultValue));
                }
            }
        }

        protected virtual void OnPropertyValueChanged(NValueChangeData data)
        {
            data.Property.Changed?.Invoke(this, data);
            RaiseRoutedEvent(data.Property.ValueChangedEvent, new NValueChangeEventArgs(this, data));
            PropertyValueChanged?.Invoke(new NValueChangeEventArgs(this, data));
            Changed?.Invoke(new NValueChangeEventArgs(this, data));
        }

        public NProperty GetProperty(string name) => Schema?.GetProperty(name);

        public void SetFx(NProperty property, NFx fx)
        {
            if (fx == null)
            {
                expressions.Remove(property);
            }
            else
            {
                expressions[property] = fx;
            }
        }

        public void SetFx(NProperty property, string formula) => SetFx(property, new NFormulaFx(formula));

        public void SetFx(string propertyName, string formula) => SetFx(GetProperty(propertyName), new NFormulaFx(formula));

        #endregion

        #region Tree

        public int GetChildrenCount() => childNodes.Count;

        public NNode GetChildAt(int index) => childNodes[index];

        public int IndexOfChild(NNode child) => childNodes.IndexOf(child);

        public NList<NNode> GetChildren(INFilter<NNode> filter)
        {
            var result = new NList<NNode>();
            foreach (var child in childNodes)
            {
                if (filter == null || filter.Filter(child)) result.Add(child);
            }
            return result;
        }

        public NList<NNode> GetChildren() => GetChildren((INFilter<NNode>)null);

        public NNode GetFirstChild(INFilter<NNode> filter)
        {
            foreach (var child in childNodes)
            {
                if (filter == null || filter.Filter(child)) return child;
            }
            return null;
        }

        public NNode GetFirstChild() => childNodes.Count > 0 ? childNodes[0] : null;
        public NNode GetFirstChild(NSchema schema) => GetFirstChild(new NSchemaFilter(schema));
        public NNode GetLastChild() => childNodes.Count > 0 ? childNodes[childNodes.Count - 1] : null;

        public NNode GetLastChild(INFilter<NNode> filter)
        {
            for (int i = childNodes.Count - 1; i >= 0; i--)
            {
                if (filter.Filter(childNodes[i])) return childNodes[i];
            }
            return null;
        }

        public INIterator<NNode> GetChildrenIterator() => new NIterator<NNode>(childNodes.ToArray());

        /// <summary>The ancestor the given number of levels up (1 is the parent).</summary>
        public NNode GetAncestor(int level)
        {
            var node = this;
            for (int i = 0; i < level && node != null; i++) node = node.ParentNode;
            return node;
        }

        /// <summary>The ancestor of the schema farthest from this node.</summary>
        public NNode GetLastAncestor(NSchema schema)
        {
            NNode last = null;
            for (var node = ParentNode; node != null; node = node.ParentNode)
            {
                if (node.Schema?.IsSameOrDerivedFrom(schema) == true) last = node;
            }
            return last;
        }

        public NNode GetFirstAncestor(INFilter<NNode> filter)
        {
            for (var node = ParentNode; node != null; node = node.ParentNode)
            {
                if (filter.Filter(node)) return node;
            }
            return null;
        }

        public NNode GetFirstAncestor(NSchema schema) => GetFirstAncestor(new NSchemaFilter(schema));

        public T GetFirstAncestorOfType<T>() where T : NNode => GetFirstAncestor<T>();

        public T GetFirstAncestor<T>() where T : NNode
        {
            for (var node = ParentNode; node != null; node = node.ParentNode)
            {
                if (node is T found) return found;
            }
            return null;
        }

        public NList<NNode> GetDescendants(INFilter<NNode> filter)
        {
            var result = new NList<NNode>();
            foreach (var node in Descendants())
            {
                if (filter == null || filter.Filter(node)) result.Add(node);
            }
            return result;
        }

        public NList<NNode> GetDescendants() => GetDescendants(null);

        IEnumerable<NNode> Descendants()
        {
            foreach (var child in childNodes)
            {
                yield return child;
                foreach (var descendant in child.Descendants()) yield return descendant;
            }
        }

        public void RemoveChild(NNode child) => RemoveChildAt(childNodes.IndexOf(child));

        public void RemoveAllChildren()
        {
            while (childNodes.Count > 0) RemoveChildAt(childNodes.Count - 1);
        }

        public void AppendChild(NNode child) => InsertChild(childNodes.Count, child);

        public void AddChild(NNode child) => InsertChild(childNodes.Count, child);

        public void SetChildAt(int index, NNode child)
        {
            RemoveChildAt(index);
            InsertChild(index, child);
        }

        public void InsertChild(int index, NNode child)
        {
            if (child == null) return;
            child.ParentNode?.RemoveChild(child);
            childNodes.Insert(index, child);
            child.ParentNode = this;
            OnChildInserted(index, child);
        }

        public void RemoveChildAt(int index)
        {
            if (index < 0 || index >= childNodes.Count) return;
            var child = childNodes[index];
            childNodes.RemoveAt(index);
            child.ParentNode = null;
            OnChildRemoved(index, child);
        }

        protected internal void ReplaceChild(NNode oldChild, NNode newChild)
        {
            var index = oldChild == null ? -1 : childNodes.IndexOf(oldChild);
            if (index >= 0) RemoveChildAt(index);
            if (newChild != null) InsertChild(index >= 0 ? index : childNodes.Count, newChild);
        }

        protected virtual void OnChildInserted(int index, NNode child)
        {
            var args = new NInsertChildEventArgs(this, child, index);
            ChildInserted?.Invoke(args);
            ChildrenChanged?.Invoke(args);
            Changed?.Invoke(args);
        }

        protected virtual void OnChildRemoved(int index, NNode child)
        {
            var args = new NRemoveChildEventArgs(this, child, index);
            ChildRemoved?.Invoke(args);
            ChildrenChanged?.Invoke(args);
            Changed?.Invoke(args);
        }

        Dictionary<NChild, NNode> namedChildren = new Dictionary<NChild, NNode>();

        public NNode GetChild(NChild child)
        {
            if (!namedChildren.TryGetValue(child, out var node) && child.CreateOnDemand)
            {
                node = (NNode)Activator.CreateInstance(child.ChildType);
                SetChild(child, node);
            }
            return node;
        }

        public void SetChild(NChild child, NNode node)
        {
            namedChildren.TryGetValue(child, out var old);
            ReplaceChild(old, node);
            if (node == null) namedChildren.Remove(child);
            else namedChildren[child] = node;
        }

        List<KeyValuePair<NEvent, Delegate>> instanceHandlers = new List<KeyValuePair<NEvent, Delegate>>();

        public void AddEventHandler<T>(NEvent routedEvent, NEventHandler<T> handler) where T : NEventArgs =>
            instanceHandlers.Add(new KeyValuePair<NEvent, Delegate>(routedEvent, handler.Function));

        public void RemoveEventHandler<T>(NEvent routedEvent, NEventHandler<T> handler) where T : NEventArgs =>
            instanceHandlers.RemoveAll(pair => pair.Key == routedEvent && Equals(pair.Value, handler.Function));

        internal void RaiseRoutedEventFrom(NEvent routedEvent, NEventArgs args) => RaiseRoutedEvent(routedEvent, args);

        /// <summary>Calls the class handlers of this node and then of each ancestor, until one stops it.</summary>
        protected void RaiseRoutedEvent(NEvent routedEvent, NEventArgs args)
        {
            for (var node = this; node != null && !args.PropagationStopped; node = node.ParentNode)
            {
                args.CurrentTargetNode = node;
                node.Schema?.InvokeClassHandlers(routedEvent, args);
                foreach (var pair in node.instanceHandlers.ToArray())
                {
                    if (pair.Key == routedEvent) pair.Value.DynamicInvoke(args);
                }
            }
        }

        /// <summary>A copy with its own values and copies of the children, in no tree and with no handlers.</summary>
        public NNode DeepClone()
        {
            var clone = (NNode)MemberwiseClone();
            clone.ParentNode = null;
            clone.values = new Dictionary<NProperty, object>(values);
            clone.expressions = new Dictionary<NProperty, NFx>(expressions);
            clone.instanceHandlers = new List<KeyValuePair<NEvent, Delegate>>();
            clone.PropertyValueChanged = null;
            clone.ChildInserted = null;
            clone.ChildRemoved = null;
            clone.Changing = null;
            clone.Changed = null;
            clone.ChildrenChanged = null;
            clone.childNodes = new List<NNode>();
            clone.namedChildren = new Dictionary<NChild, NNode>();
            foreach (var child in childNodes)
            {
                var copy = child.DeepClone();
                copy.ParentNode = clone;
                clone.childNodes.Add(copy);
                foreach (var pair in namedChildren)
                {
                    if (pair.Value == child) clone.namedChildren[pair.Key] = copy;
                }
            }
            return clone;
        }

        #endregion
    }

    /// <summary>Passes nodes whose schema is the given one or derives from it.</summary>
    public class NSchemaFilter : INFilter<NNode>
    {
        readonly NSchema schema;

        public NSchemaFilter(NSchema schema)
        {
            this.schema = schema;
        }

        public bool Filter(NNode item) => item.Schema?.IsSameOrDerivedFrom(schema) == true;
    }

    /// <summary>A node with a user class (space separated style class names) and a name.</summary>
    public class NElement : NNode
    {
        public static readonly NSchema NElementSchema = NSchema.Create(typeof(NElement), NNodeSchema);
        public static readonly NProperty UserClassProperty = NElementSchema.AddSlot("UserClass", typeof(string), null);
        public static readonly NProperty UserIdProperty = NElementSchema.AddSlot("UserId", typeof(string), null);

        public string UserClass
        {
            get => (string)GetValue(UserClassProperty);
            set => SetValue(UserClassProperty, value);
        }

        public string UserId
        {
            get => (string)GetValue(UserIdProperty);
            set => SetValue(UserIdProperty, value);
        }
    }

    /// <summary>A typed child collection node (items of lists, trees, tabs…); an element, so it takes input and placement.</summary>
    public class NNodeCollection<T> : UI.NBoxElement, INList<T>, IEnumerable<T> where T : NNode
    {
        public int Count => GetChildrenCount();

        public T this[int index]
        {
            get => (T)GetChildAt(index);
            set
            {
                RemoveChildAt(index);
                InsertChild(index, value);
            }
        }

        public virtual void Add(T item) => InsertChild(Count, item);
        public virtual void Insert(int index, T item) => InsertChild(index, item);
        public bool Remove(T item)
        {
            var index = IndexOf(item);
            if (index < 0) return false;
            RemoveChildAt(index);
            return true;
        }
        public void RemoveAt(int index) => RemoveChildAt(index);
        public void Clear() => RemoveAllChildren();
        public int IndexOf(T item) => IndexOfChild(item);
        public INIterator<T> GetIterator() => new NIterator<T>(this);

        public IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < Count; i++) yield return this[i];
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
