/*
 * Wraps one glyph string of an icon font in a typed value and supplies a fixed catalogue of named
 * glyphs. The constructor is private, so instances come from the implicit conversion from string,
 * and they convert back to string implicitly wherever text is expected. Equality, hashing and
 * ToString all go through the stored text. As a result, two separately created instances with the
 * same text are equal, and a FontSymbol also equals a plain string that holds its text. The static
 * fields at the end form the catalogue; some names share a text and therefore compare equal.
 */
using System;

namespace Renvenor.Entrapass.Web.UI
{
	/// <inheritdoc />
	public class FontSymbol : IEquatable<FontSymbol>
	{
		/// <summary>
		/// Private: callers get instances either by converting a string implicitly or from the
		/// named fields.
		/// </summary>
		FontSymbol(string text)
		{
			this.Text = text;
		}

		/// <summary>
		/// The only state of the class; equality, hashing and the string form all read it.
		/// </summary>
		string Text { get; set; }

		/// <summary>Converts string to the related FontSymbol class</summary>
		public static implicit operator FontSymbol(string s) => new FontSymbol(s);

		/// <summary>Converts the FontSymbol class to the related string</summary>
		public static implicit operator string(FontSymbol fs) => fs.Text;

		/// <summary>Determines whether specified FontSymbol objects are equal</summary>
		public static bool operator==(FontSymbol fs1, FontSymbol fs2) => fs1?.Equals(fs2)??ReferenceEquals(fs2, null);

		/// <summary>Determines whether specified FontSymbol objects are not equal</summary>
		public static bool operator!=(FontSymbol fs1, FontSymbol fs2) => !(fs1 == fs2);

		/// <see cref="T:System.Object"/>
		public override bool Equals(object obj)
		{
			// Accepts both strings and FontSymbols: Equals("x") is true when Text is "x". This
			// stays consistent with GetHashCode, which returns the string's own hash.
			switch (obj)
			{
				case string text:
					return text == this.Text;
				case FontSymbol symbol:
					return this.Equals(symbol);
			}

			// Any other type falls back to object equality, which compares references. It is
			// always false here, because obj is neither a string nor a FontSymbol.
			return base.Equals(obj);
		}

		/// <see cref="T:System.Object"/>
		public override int GetHashCode()
		{
			// Hashes the text, so equal instances and a string with the same text produce the same
			// hash code.
			return this.Text.GetHashCode();
		}

		/// <see cref="T:System.Object"/>
		public override string ToString()
		{
			// Returns the glyph text, the same value the implicit string conversion gives.
			return this.Text;
		}

		/// <see cref="T:System.IEquatable"/>
		public bool Equals(FontSymbol other)
		{
			// Compares the texts with string ==. The == operator delegates here when its left side
			// is non-null, and treats two null operands as equal.
			return this.Text == other?.Text;
		}

		/// <summary>
		/// Each field is built through the string conversion, and the glyph codes are not in sorted
		/// order. Fastbackward and FastBackward hold the same text, as do Fastforward and
		/// FastForward, so each pair is equal under both == and Equals.
		/// </summary>
		public static readonly FontSymbol
		Backward = (FontSymbol)"\ue900"
		,	Drag = (FontSymbol)"\ue901"
		,	Fastbackward = (FontSymbol)"\ue903"
		,	Fastforward = (FontSymbol)"\ue904"
		,	Forward = (FontSymbol)"\ue905"
		,	Fullscreen = (FontSymbol)"\ue906"
		,	Grid1 = (FontSymbol)"\ue907"
		,	Grid4 = (FontSymbol)"\ue908"
		,	Grid6 = (FontSymbol)"\ue909"
		,	Grid7 = (FontSymbol)"\ue90a"
		,	Grid8 = (FontSymbol)"\ue90b"
		,	Grid9 = (FontSymbol)"\ue90c"
		,	Grid10 = (FontSymbol)"\ue90d"
		,	Grid13 = (FontSymbol)"\ue90e"
		,	Grid16 = (FontSymbol)"\ue90f"
		,	Pause = (FontSymbol)"\ue918"
		,	Play = (FontSymbol)"\ue919"
		,	PlusVideoAdd = (FontSymbol)"\ue91a"
		,	Presets = (FontSymbol)"\ue91b"
		,	Remplace = (FontSymbol)"\ue91c"
		,	Stop = (FontSymbol)"\ue91d"
		,	TakePhoto = (FontSymbol)"\ue91e"
		,	TakeVideo = (FontSymbol)"\ue91f"
        ,	Alert = (FontSymbol)"\ue920"
        ,	AlignLeft = (FontSymbol)"\ue921"
        ,	ArrowLeft = (FontSymbol)"\ue922"
        ,	ArrowRight = (FontSymbol)"\ue923"
        ,	Bin = (FontSymbol)"\ue924"
        ,	Calendar = (FontSymbol)"\ue925"
        ,	Camera = (FontSymbol)"\ue926"
        ,	Charts = (FontSymbol)"\ue927"
        ,	ChevronDown = (FontSymbol)"\ue928"
        ,	ChevronLeft = (FontSymbol)"\ue929"
        ,	ChevronRight = (FontSymbol)"\ue92a"
        ,	ChevronUp = (FontSymbol)"\ue92b"
        ,	CircleArrowDown = (FontSymbol)"\ue92c"
        ,	CircleArrowTop = (FontSymbol)"\ue92d"
        ,	Cogwheel = (FontSymbol)"\ue92e"
        ,	Copy = (FontSymbol)"\ue92f"
        ,	Erase = (FontSymbol)"\ue930"
        ,	Exit = (FontSymbol)"\ue931"
        ,	Expand = (FontSymbol)"\ue932"
        ,	EyeOpen = (FontSymbol)"\ue933"
        ,	Group = (FontSymbol)"\ue934"
        ,	Home = (FontSymbol)"\ue935"
        ,	Hourglass = (FontSymbol)"\ue936"
        ,	InfoSign = (FontSymbol)"\ue937"
        ,	Keys = (FontSymbol)"\ue938"
        ,	List = (FontSymbol)"\ue939"
        ,	Lock = (FontSymbol)"\ue93a"
        ,	Map = (FontSymbol)"\ue93b"
        ,	Maximize = (FontSymbol)"\ue93c"
        ,	Minimize2 = (FontSymbol)"\ue93d"
        ,	NewNotes2 = (FontSymbol)"\ue93e"
        ,	NewWindowAlt = (FontSymbol)"\ue93f"
        ,	None = (FontSymbol)"\ue940"
        ,	Ok = (FontSymbol)"\ue941"
        ,	OkSign = (FontSymbol)"\ue942"
        ,	OldMan = (FontSymbol)"\ue943"
        ,	Parents = (FontSymbol)"\ue944"
        ,	Pencil = (FontSymbol)"\ue945"
        ,	Plane = (FontSymbol)"\ue946"
        ,	Plus = (FontSymbol)"\ue947"
        ,	PlusSign = (FontSymbol)"\ue948"
        ,	Print = (FontSymbol)"\ue949"
        ,	Partition = (FontSymbol)"\ue9a5"
        ,	Activated = (FontSymbol)"\ue968"
        ,	Alarm = (FontSymbol)"\ue969"
        ,	PushPin = (FontSymbol)"\ue94a"
        ,	Remove = (FontSymbol)"\ue94b"
        ,	Restore = (FontSymbol)"\ue94c"
        ,	Search = (FontSymbol)"\ue94d"
        ,	SecurityCamera = (FontSymbol)"\ue94e"
        ,	Sort = (FontSymbol)"\ue94f"
        ,	Split = (FontSymbol)"\ue950"
        ,	StepBackward = (FontSymbol)"\ue951"
        ,	StepForward = (FontSymbol)"\ue952"
        ,	Table = (FontSymbol)"\ue953"
        ,	Unlock = (FontSymbol)"\ue954"
        ,	Upload = (FontSymbol)"\ue955"
        ,	User = (FontSymbol)"\ue956"
        ,	WarningSign = (FontSymbol)"\ue957"
        ,	Wifi = (FontSymbol)"\ue958"
        ,	AreaIsFull = (FontSymbol)"\ue96a"
		,	AreaIsOpen = (FontSymbol)"\ue96b"
		,	Armed = (FontSymbol)"\ue96c"
		,	Assign = (FontSymbol)"\ue96d"
		,	Away = (FontSymbol)"\ue971"
		,	ByEvent = (FontSymbol)"\ue959"
		,	ByOperator = (FontSymbol)"\ue973"
		,	BySchedule = (FontSymbol)"\ue95a"
		,	Camera2 = (FontSymbol)"\ue95b"
		,	Cards = (FontSymbol)"\ue976"
		,	Connection = (FontSymbol)"\ue95f"
		,	Controller = (FontSymbol)"\ue960"
		,	Crop = (FontSymbol)"\ue979"
		,	Desactivated = (FontSymbol)"\ue97a"
		,	Disarm = (FontSymbol)"\ue97b"
		,	Disarmed = (FontSymbol)"\ue97c"
		,	Disconnect = (FontSymbol)"\ue981"
		,	DoorClose = (FontSymbol)"\ue965"
		,	DoorOpen = (FontSymbol)"\ue967"
		,	DoubleClick = (FontSymbol)"\ue985"
		,	Duplicate = (FontSymbol)"\ue986"
		,	Edit = (FontSymbol)"\ue987"
		,	ElevatorClose = (FontSymbol)"\ue988"
		,	ElevatorOpen = (FontSymbol)"\ue98f"
		,	Email = (FontSymbol)"\ue995"
		,	Entry = (FontSymbol)"\ue996"
		,	Excel = (FontSymbol)"\ue997"
		,	Exit2 = (FontSymbol)"\ue998"
		,	FirstPersonIn = (FontSymbol)"\ue999"
		,	Gateway = (FontSymbol)"\ue99d"
		,	Input = (FontSymbol)"\ue972"
		,	LastAccess = (FontSymbol)"\ue978"
		,	LastTransaction = (FontSymbol)"\ue9ae"
		,	Map2 = (FontSymbol)"\ue9af"
		,	MultiSwipe = (FontSymbol)"\ue9b0"
		,	Pdf = (FontSymbol)"\ue9b1"
		,	PointerPosition = (FontSymbol)"\ue9b2"
		,	Print2 = (FontSymbol)"\ue9b3"
		,	ReaderDisabled = (FontSymbol)"\ue9b4"
		,	ReaderEnabled = (FontSymbol)"\ue9b5"
		,	Relay = (FontSymbol)"\ue9b6"
		,	Reload = (FontSymbol)"\ue9a6"
		,	Reset = (FontSymbol)"\ue9bb"
		,	Rotate = (FontSymbol)"\ue9bc"
		,	Site = (FontSymbol)"\ue9a7"
		,	Stay = (FontSymbol)"\ue9be"
		,	Supervised = (FontSymbol)"\ue9c0"
		,	Tamper = (FontSymbol)"\ue9a8"
		,	Time = (FontSymbol)"\ue9c2"
		,	Troubled = (FontSymbol)"\ue9a9"
		,	UnlockCopy = (FontSymbol)"\ue9c4"
		,	Unlock2 = (FontSymbol)"\ue9c5"
		,	Unnasign = (FontSymbol)"\ue9c6"
		,	VideoCamera = (FontSymbol)"\ue9ca"
		,	Wait = (FontSymbol)"\ue9cb"
		,	Zone = (FontSymbol)"\ue9aa"
		,	EditPreset = (FontSymbol)"\ue902"
		,	FastBackward = (FontSymbol)"\ue903"
		,	FastForward = (FontSymbol)"\ue904"
        ,	GridView = (FontSymbol)"\ue910"
        ,	Listview = (FontSymbol)"\ue911"
        ,	Minimize = (FontSymbol)"\ue912"
        ,	PanCamera = (FontSymbol)"\ue913";
	}
}
