// Stands in for Xamarin.iOS' Foundation value objects (NSString, NSNumber, NSData, NSUrl, NSError,
// NSRange, NSIndexPath) on a plain .NET host.
using System;
using System.IO;

namespace Foundation
{
	public partial class NSString : NSObject, IComparable<NSString>
	{
		readonly string value;

		public NSString () : this (string.Empty) { }

		public NSString (string str)
		{
			if (str == null)
				throw new ArgumentNullException (nameof (str));
			value = str;
		}

		public static readonly NSString Empty = new NSString (string.Empty);

		public nint Length => value.Length;

		public static implicit operator string (NSString str) => str?.value;

		public static explicit operator NSString (string str) => str == null ? null : new NSString (str);

		public static bool operator == (NSString a, NSString b) => Equals (a, b);

		public static bool operator != (NSString a, NSString b) => !Equals (a, b);

		public override bool Equals (object obj) => obj is NSString other && other.value == value;

		public override int GetHashCode () => value.GetHashCode ();

		public int CompareTo (NSString other) => string.CompareOrdinal (value, other?.value);

		public override string ToString () => value;

		public static string FromHandle (IntPtr handle) => null;
	}

	public class NSNumber : NSObject, IComparable<NSNumber>
	{
		readonly object value;

		NSNumber (object value) { this.value = value; }

		public NSNumber (int value) : this ((object) value) { }
		public NSNumber (long value) : this ((object) value) { }
		public NSNumber (nint value) : this ((object) (long) value) { }
		public NSNumber (float value) : this ((object) value) { }
		public NSNumber (double value) : this ((object) value) { }
		public NSNumber (nfloat value) : this ((object) (double) value) { }
		public NSNumber (bool value) : this ((object) value) { }

		public static NSNumber FromInt32 (int value) => new NSNumber (value);
		public static NSNumber FromInt64 (long value) => new NSNumber (value);
		public static NSNumber FromNInt (nint value) => new NSNumber (value);
		public static NSNumber FromFloat (float value) => new NSNumber (value);
		public static NSNumber FromDouble (double value) => new NSNumber (value);
		public static NSNumber FromNFloat (nfloat value) => new NSNumber (value);
		public static NSNumber FromBoolean (bool value) => new NSNumber (value);

		public int Int32Value => Convert.ToInt32 (value);
		public long Int64Value => Convert.ToInt64 (value);
		public uint UInt32Value => Convert.ToUInt32 (value);
		public nint NIntValue => (nint) Convert.ToInt64 (value);
		public float FloatValue => Convert.ToSingle (value);
		public double DoubleValue => Convert.ToDouble (value);
		public nfloat NFloatValue => (nfloat) Convert.ToDouble (value);
		public bool BoolValue => Convert.ToBoolean (value);

		public static implicit operator NSNumber (int value) => new NSNumber (value);
		public static implicit operator NSNumber (long value) => new NSNumber (value);
		public static implicit operator NSNumber (float value) => new NSNumber (value);
		public static implicit operator NSNumber (double value) => new NSNumber (value);
		public static implicit operator NSNumber (bool value) => new NSNumber (value);
		public static explicit operator int (NSNumber source) => source.Int32Value;
		public static explicit operator long (NSNumber source) => source.Int64Value;
		public static explicit operator float (NSNumber source) => source.FloatValue;
		public static explicit operator double (NSNumber source) => source.DoubleValue;
		public static explicit operator bool (NSNumber source) => source.BoolValue;

		public int CompareTo (NSNumber other) => DoubleValue.CompareTo (other.DoubleValue);

		public override bool Equals (object obj) => obj is NSNumber other && other.DoubleValue == DoubleValue;

		public override int GetHashCode () => DoubleValue.GetHashCode ();

		public override string ToString () => value is bool b ? (b ? "1" : "0") : Convert.ToString (value, System.Globalization.CultureInfo.InvariantCulture);
	}

	public enum NSDataBase64EncodingOptions : ulong
	{
		None = 0,
		SixtyFourCharacterLineLength = 1,
		SeventySixCharacterLineLength = 2,
		EndLineWithCarriageReturn = 16,
		EndLineWithLineFeed = 32,
	}

	public class NSData : NSObject
	{
		readonly byte [] bytes;

		NSData (byte [] bytes) { this.bytes = bytes; }

		public static NSData FromArray (byte [] buffer) => new NSData ((byte []) buffer.Clone ());

		public static NSData FromString (string s) => new NSData (System.Text.Encoding.UTF8.GetBytes (s));

		public static NSData FromFile (string path) => File.Exists (path) ? new NSData (File.ReadAllBytes (path)) : null;

		public static NSData FromUrl (NSUrl url) => url != null && url.IsFileUrl ? FromFile (url.Path) : null;

		public static NSData FromStream (Stream stream)
		{
			var ms = new MemoryStream ();
			stream.CopyTo (ms);
			return new NSData (ms.ToArray ());
		}

		public nuint Length => (nuint) bytes.Length;

		public byte [] ToArray () => (byte []) bytes.Clone ();

		public Stream AsStream () => new MemoryStream (bytes, false);

		public string GetBase64EncodedString (NSDataBase64EncodingOptions options)
		{
			var text = Convert.ToBase64String (bytes);
			int line = options.HasFlag (NSDataBase64EncodingOptions.SixtyFourCharacterLineLength) ? 64
				: options.HasFlag (NSDataBase64EncodingOptions.SeventySixCharacterLineLength) ? 76 : 0;
			if (line == 0)
				return text;
			var cr = options.HasFlag (NSDataBase64EncodingOptions.EndLineWithCarriageReturn);
			var lf = options.HasFlag (NSDataBase64EncodingOptions.EndLineWithLineFeed);
			var end = cr && !lf ? "\r" : !cr && lf ? "\n" : "\r\n";
			var sb = new System.Text.StringBuilder ();
			for (int i = 0; i < text.Length; i += line) {
				if (i > 0)
					sb.Append (end);
				sb.Append (text, i, Math.Min (line, text.Length - i));
			}
			return sb.ToString ();
		}

		public bool Save (string file, bool auxiliaryFile)
		{
			File.WriteAllBytes (file, bytes);
			return true;
		}

		public override string ToString () => System.Text.Encoding.UTF8.GetString (bytes);
	}

	public class NSUrl : NSObject
	{
		readonly string text;

		public NSUrl (string urlString)
		{
			if (urlString == null)
				throw new ArgumentNullException (nameof (urlString));
			text = urlString;
		}

		public NSUrl (string path, bool isDir) : this (new Uri (System.IO.Path.GetFullPath (path) + (isDir && !path.EndsWith ("/") ? "/" : "")).AbsoluteUri) { }

		public static NSUrl FromString (string s) => Uri.TryCreate (s, UriKind.RelativeOrAbsolute, out _) ? new NSUrl (s) : null;

		public static NSUrl FromFilename (string url) => new NSUrl (url, false);

		public static NSUrl CreateFileUrl (string path, bool isDir, NSUrl relativeToUrl) => new NSUrl (path, isDir);

		Uri Uri => Uri.TryCreate (text, UriKind.Absolute, out var u) ? u : null;

		public string AbsoluteString => text;

		public NSUrl AbsoluteUrl => this;

		public string Scheme => Uri?.Scheme;

		public string Host => Uri?.Host;

		public string Path => Uri == null ? text : Uri.UnescapeDataString (Uri.AbsolutePath);

		public string LastPathComponent => System.IO.Path.GetFileName (this.Path.TrimEnd ('/'));

		public string PathExtension => System.IO.Path.GetExtension (this.Path).TrimStart ('.');

		public string Query => Uri?.Query.TrimStart ('?');

		public bool IsFileUrl => Scheme == "file";

		public NSUrl Append (string pathComponent, bool isDirectory) => new NSUrl (text.TrimEnd ('/') + "/" + Uri.EscapeDataString (pathComponent) + (isDirectory ? "/" : ""));

		public override bool Equals (object obj) => obj is NSUrl other && other.text == text;

		public override int GetHashCode () => text.GetHashCode ();

		public override string ToString () => text;
	}

	public class NSError : NSObject
	{
		public NSError () : this (new NSString ("NSCocoaErrorDomain"), 0) { }

		public NSError (NSString domain, nint code) : this (domain, code, null) { }

		public NSError (NSString domain, nint code, NSDictionary userInfo)
		{
			Domain = domain;
			Code = code;
			UserInfo = userInfo ?? new NSDictionary ();
		}

		public static NSError FromDomain (NSString domain, nint code) => new NSError (domain, code);

		public static NSError FromDomain (NSString domain, nint code, NSDictionary userInfo) => new NSError (domain, code, userInfo);

		public string Domain { get; }

		public nint Code { get; }

		public NSDictionary UserInfo { get; }

		public static NSString LocalizedDescriptionKey { get; } = new NSString ("NSLocalizedDescription");

		public string LocalizedDescription =>
			UserInfo [LocalizedDescriptionKey]?.ToString () ?? $"The operation couldn’t be completed. ({Domain} error {Code}.)";

		public string LocalizedFailureReason => UserInfo [new NSString ("NSLocalizedFailureReason")]?.ToString ();

		public override string Description => $"Error Domain={Domain} Code={Code} \"{LocalizedDescription}\"";

		public override string ToString () => LocalizedDescription;
	}

	public struct NSRange
	{
		public nint Location;
		public nint Length;

		public NSRange (nint start, nint len)
		{
			Location = start;
			Length = len;
		}

		public static readonly nint NotFound = nint.MaxValue;

		public override string ToString () => $"[Location={Location},Length={Length}]";
	}

	public class NSIndexPath : NSObject
	{
		readonly nint [] indexes;

		NSIndexPath (nint [] indexes) { this.indexes = indexes; }

		public static NSIndexPath FromIndex (nuint index) => new NSIndexPath (new nint [] { (nint) index });

		public static NSIndexPath FromRowSection (nint row, nint section) => new NSIndexPath (new nint [] { section, row });

		public static NSIndexPath FromItemSection (nint item, nint section) => FromRowSection (item, section);

		public nint Length => indexes.Length;

		public nint Section => indexes.Length > 0 ? indexes [0] : NSRange.NotFound;

		public nint Row => indexes.Length > 1 ? indexes [1] : NSRange.NotFound;

		public nint Item => Row;

		public nuint IndexAtPosition (nint position) => (nuint) indexes [position];

		public override bool Equals (object obj) => obj is NSIndexPath other && System.Linq.Enumerable.SequenceEqual (other.indexes, indexes);

		public override int GetHashCode () => (int) Section * 397 ^ (int) Row;

		public override string ToString () => "{" + string.Join (", ", indexes) + "}";
	}
}
