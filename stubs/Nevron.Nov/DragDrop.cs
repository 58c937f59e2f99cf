// Stand-in for the Nevron Open Vision library (Nevron.Nov.UI): drag and drop, data objects and formats,
// the clipboard, mouse and keyboard state. Plain: a requested drag starts and ends at once with nothing
// dropped (there is no pointer); data objects keep their data per format; the clipboard keeps its text.
using System;
using System.Collections.Generic;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;

namespace Nevron.Nov.UI
{
    /// <summary>A named data format with the functions that turn its objects into bytes and back.</summary>
    public class NDataFormat
    {
        NDataFormat(string name, Func<NDataFormat, object, byte[]> serialize, Func<NDataFormat, byte[], object> deserialize)
        {
            Name = name;
            Serialize = serialize;
            Deserialize = deserialize;
        }

        public string Name { get; }
        public Func<NDataFormat, object, byte[]> Serialize { get; }
        public Func<NDataFormat, byte[], object> Deserialize { get; }

        public static readonly NDataFormat FilesFormat = new NDataFormat("Files", null, null);

        public static NDataFormat Create(string name, Func<NDataFormat, object, byte[]> serialize, Func<NDataFormat, byte[], object> deserialize) =>
            new NDataFormat(name, serialize, deserialize);

    }

    public class NDataObject
    {
        readonly Dictionary<NDataFormat, object> data = new Dictionary<NDataFormat, object>();

        public void SetData(NDataFormat format, object value) => data[format] = value;

        public object GetData(NDataFormat format) => data.TryGetValue(format, out var value) ? value : null;

        public bool ContainsData(NDataFormat format) => data.ContainsKey(format);
    }

    public class NDragActionEventArgs : NMouseEventArgs
    {

        public NDataObject DataObject { get; }
        public ENDragDropEffects AllowedEffect { get; }
        public ENDragDropEffects Effect { get; set; }
    }

    public class NDragDropSourceEventArgs : EventArgs
    {
        public NDragDropSourceEventArgs(ENDragDropEffects effect)
        {
            Effect = effect;
        }

        public ENDragDropEffects Effect { get; }
    }

    public class NDragDropSource
    {
        public NDragDropSource(ENDragDropEffects allowedEffects)
        {
            AllowedEffects = allowedEffects;
        }

        public ENDragDropEffects AllowedEffects { get; }

        public event Function<NDragDropSourceEventArgs> DragStarting;
        public event Function<NDragDropSourceEventArgs> QueryDragAction;
        public event Function<NDragDropSourceEventArgs> DragEnded;

        internal void Run()
        {
            DragStarting?.Invoke(new NDragDropSourceEventArgs(AllowedEffects));
            QueryDragAction?.Invoke(new NDragDropSourceEventArgs(AllowedEffects));
            DragEnded?.Invoke(new NDragDropSourceEventArgs(ENDragDropEffects.None));
        }
    }

    public static class NDragDrop
    {
        static bool dragging;

        public static bool CanRequestDragDrop() => !dragging;

        /// <summary>Starts the drag; with no pointer to move, it ends at once with nothing dropped.</summary>
        public static void RequestDragDrop(NDragDropSource source, NDataObject dataObject)
        {
            dragging = true;
            try
            {
                source.Run();
            }
            finally
            {
                dragging = false;
            }
        }
    }

    public static class NClipboard
    {
        public static string Text { get; private set; }

        public static void SetText(string text) => Text = text;
    }

    public static class NMouse
    {
        public static readonly NProperty IsOverPropertyEx = NInputElement.NInputElementSchema.AddSlot("IsOverEx", typeof(bool), false);

        public static NPoint ScreenPosition { get; set; }
    }

    /// <summary>The keyboard: the focus property and the modifier keys held (kept as set by the host).</summary>
    public static class NKeyboard
    {
        public static readonly NProperty IsFocusedPropertyEx = NInputElement.NInputElementSchema.AddSlot("IsFocusedEx", typeof(bool), false);

        public static bool ShiftPressed { get; set; }
        public static bool CtrlPressed { get; set; }
        public static bool AltPressed { get; set; }
        public static bool CtrlPressedAlone => CtrlPressed && !ShiftPressed && !AltPressed;
        public static bool DefaultCommandPressed => CtrlPressed;
    }
}
