// Stand-in for the Nevron Open Vision library (Nevron.Nov.UI, Nevron.Nov.IO): file, print and task dialogs,
// files and printing. Plain: no dialog is shown, so RequestShow closes the dialog at once as cancelled
// (no file or printer was chosen), unless the save dialog's UserChoice (set by a test, as the user's
// answer) names a file; nothing is printed.
using System;
using System.IO;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.IO;

namespace Nevron.Nov.IO
{
    /// <summary>A file on disk.</summary>
    public class NFile
    {
        public NFile(string path)
        {
            Path = path;
        }

        public string Path { get; }
        public string Name => System.IO.Path.GetFileName(Path);
        public long Length => new FileInfo(Path).Length;

        public Stream OpenRead() => File.OpenRead(Path);
    }
}

namespace Nevron.Nov.UI
{
    public class NFileDialogFileType
    {
        public NFileDialogFileType(string title, params string[] extensions)
        {
            Title = title;
            Extensions = extensions;
        }

        public string Title { get; }
        public string[] Extensions { get; }
    }

    public abstract class NFileDialog
    {
        public NFileDialogFileType[] FileTypes { get; set; }
        public int SelectedFilter { get; set; }
        public string InitialDirectory { get; set; }
        public string Title { get; set; }

        /// <summary>
        /// The file a user would choose in a save dialog (set by tests); null closes it as cancelled.
        /// </summary>
        public static Func<NFileDialog, string> UserChoice { get; set; }
    }

    public class NOpenFileDialogResult
    {
        public NOpenFileDialogResult(ENCommonDialogResult result, NFile[] files)
        {
            Result = result;
            Files = files;
        }

        public ENCommonDialogResult Result { get; }
        public NFile[] Files { get; }
    }

    public class NSaveFileDialogResult
    {
        public NSaveFileDialogResult(ENCommonDialogResult result, NFile file)
        {
            Result = result;
            File = file;
        }

        public ENCommonDialogResult Result { get; }
        public NFile File { get; }
    }

    public class NOpenFileDialog : NFileDialog
    {
        public bool MultiSelect { get; set; }

        public event Function<NOpenFileDialogResult> Closed;

        public void RequestShow() => Closed?.Invoke(new NOpenFileDialogResult(ENCommonDialogResult.Cancel, new NFile[0]));
    }

    public class NSaveFileDialog : NFileDialog
    {
        public string DefaultExtension { get; set; }
        public string DefaultFileName { get; set; }

        public event Function<NSaveFileDialogResult> Closed;

        public void RequestShow()
        {
            var path = UserChoice?.Invoke(this);
            Closed?.Invoke(path == null
                ? new NSaveFileDialogResult(ENCommonDialogResult.Cancel, null)
                : new NSaveFileDialogResult(ENCommonDialogResult.OK, new NFile(path)));
        }
    }

    public class NTaskDialog
    {
    }

    public struct NRangeI
    {
        public NRangeI(int begin, int end)
        {
            Begin = begin;
            End = end;
        }

        public int Begin { get; }
        public int End { get; }
    }

    public class NPrintPageEventArgs : EventArgs
    {
        public object Graphics { get; set; }
        public NRectangle PrintableArea { get; set; }
        public bool HasMorePages { get; set; }
    }

    public delegate void NPrintPageEventHandler(NPrintDocument document, NPrintPageEventArgs args);

    public class NPrintDocument
    {
        public event NPrintPageEventHandler PrintPage;
    }

    public class NPrintDialog
    {
        public bool EnableCustomPageRange { get; set; }
        public bool EnableCurrentPage { get; set; }
        public ENPrintRangeMode PrintRangeMode { get; set; }
        public NRangeI CustomPageRange { get; set; }
        public int NumberOfCopies { get; set; } = 1;
        public bool Collate { get; set; }
        public NPrintDocument PrintDocument { get; set; }
        public ENCommonDialogResult Result { get; private set; } = ENCommonDialogResult.None;

        public void RequestShow() => Result = ENCommonDialogResult.Cancel;
    }
}
