// Stand-in for the Nevron Open Vision library (Nevron.Nov.UI, Nevron.Nov.IO): file, print and task dialogs,
// files and printing. Plain: no dialog is shown; RequestShow closes the dialog at once with what the
// dialog's static Answer (the user's choice; a test sets it) gives, cancelled when none is set; a file
// dialog's Closed comes once RequestShow has returned (posted to the UI thread's loop, as a modal
// dialog's close reaches handlers attached after the show). A print dialog answered OK prints its
// document: the document's page loop runs, nothing is drawn.
using System;
using System.IO;
using System.Threading;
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
        /// Raises the close after the show has returned: posted to the calling thread's loop, or at
        /// once where the thread has none.
        /// </summary>
        protected static void AfterShow(Action closed)
        {
            var context = SynchronizationContext.Current;
            if (context == null)
            {
                closed();
            }
            else
            {
                context.Post(state => closed(), null);
            }
        }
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

        /// <summary>The files the user would choose in this dialog, or null to cancel.</summary>
        public static Func<NOpenFileDialog, string[]> Answer { get; set; }

        public event Function<NOpenFileDialogResult> Closed;

        public void RequestShow()
        {
            var paths = Answer?.Invoke(this);
            var result = paths == null
                ? new NOpenFileDialogResult(ENCommonDialogResult.Cancel, new NFile[0])
                : new NOpenFileDialogResult(ENCommonDialogResult.OK, Array.ConvertAll(paths, path => new NFile(path)));
            AfterShow(() => Closed?.Invoke(result));
        }
    }

    public class NSaveFileDialog : NFileDialog
    {
        public string DefaultExtension { get; set; }
        public string DefaultFileName { get; set; }

        /// <summary>The file the user would name in this dialog, or null to cancel.</summary>
        public static Func<NSaveFileDialog, string> Answer { get; set; }

        public event Function<NSaveFileDialogResult> Closed;

        public void RequestShow()
        {
            var path = Answer?.Invoke(this);
            var result = path == null
                ? new NSaveFileDialogResult(ENCommonDialogResult.Cancel, null)
                : new NSaveFileDialogResult(ENCommonDialogResult.OK, new NFile(path));
            AfterShow(() => Closed?.Invoke(result));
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

        /// <summary>
        /// Asks for the pages in order until a page says there are no more.
        /// </summary>
        public void Print()
        {
            NPrintPageEventArgs args;
            do
            {
                args = new NPrintPageEventArgs { PrintableArea = new NRectangle(0, 0, 827, 1169) };
                PrintPage?.Invoke(this, args);
            }
            while (args.HasMorePages);
        }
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

        /// <summary>What the user would answer the print dialog, cancelled when none is set.</summary>
        public static Func<NPrintDialog, ENCommonDialogResult> Answer { get; set; }

        public void RequestShow()
        {
            Result = Answer?.Invoke(this) ?? ENCommonDialogResult.Cancel;
            if (Result == ENCommonDialogResult.OK)
            {
                PrintDocument?.Print();
            }
        }
    }
}
