// Stands in for Xamarin.iOS' Foundation value objects (NSString, NSNumber, NSData, NSUrl, NSError,
// NSRange, NSIndexPath) on a plain .NET host.
using System;

namespace Foundation
{
	public partial class NSString : NSObject
	{
		readonly string value;

		public NSString (string str)
		{
			if (str == null)
				throw new ArgumentNullException (nameof (str));
			value = str;
		}

		public nint Length => value.Length;

		public static implicit operator string (NSString str) => str?.value;

		public static explicit operator NSString (string str) => str == null ? null : new NSString (str);

		public static bool operator == (NSString a, NSString b) => Equals (a, b);

		public static bool operator != (NSString a, NSString b) => !Equals (a, b);

		public override bool Equals (object obj) => obj is NSString other && other.value == value;

		public override int GetHashCode () => value.GetHashCode ();

		public override string ToString () => value;
	}

	public class NSNumber : NSObject
	{
		readonly double value;

		public NSNumber (int value) { this.value = value; }
		public NSNumber (double value) { this.value = value; }

		public int Int32Value => (int) value;
		public uint UInt32Value => (uint) value;

		public override bool Equals (object obj) => obj is NSNumber other && other.value == value;

		public override int GetHashCode () => value.GetHashCode ();

		public override string ToString () => value.ToString (System.Globalization.CultureInfo.InvariantCulture);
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

		public nuint Length => (nuint) bytes.Length;

		public byte [] ToArray () => (byte []) bytes.Clone ();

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
	}

	public class NSUrl : NSObject
	{
		readonly string text;

		public NSUrl (string urlString)
		{
			text = urlString ?? throw new ArgumentNullException (nameof (urlString));
		}

		public NSUrl (string path, bool isDir) : this (new Uri (System.IO.Path.GetFullPath (path) + (isDir && !path.EndsWith ("/") ? "/" : "")).AbsoluteUri) { }

		public static NSUrl FromFilename (string url) => new NSUrl (url, false);

		public string AbsoluteString => text;

		// The unescaped path of an absolute url; the whole text otherwise.
		public string Path => Uri.TryCreate (text, UriKind.Absolute, out var u) ? Uri.UnescapeDataString (u.AbsolutePath) : text;

		public override bool Equals (object obj) => obj is NSUrl other && other.text == text;

		public override int GetHashCode () => text.GetHashCode ();

		public override string ToString () => text;
	}

	public class NSError : NSObject
	{
		public NSError (NSString domain, nint code) : this (domain, code, null) { }

		public NSError (NSString domain, nint code, NSDictionary userInfo)
		{
			Domain = domain;
			Code = code;
			UserInfo = userInfo ?? new NSDictionary ();
		}

		public string Domain { get; }

		public nint Code { get; }

		public NSDictionary UserInfo { get; }

		public static NSString LocalizedDescriptionKey { get; } = new NSString ("NSLocalizedDescription");

		public string LocalizedDescription =>
			UserInfo [LocalizedDescriptionKey]?.ToString () ?? $"The operation couldn’t be completed. ({Domain} error {Code}.)";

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

		public override string ToString () => $"[Location={Location},Length={Length}]";
	}

	public class NSIndexPath : NSObject
	{
		NSIndexPath (nint row, nint section)
		{
			Row = row;
			Section = section;
		}

		public static NSIndexPath FromRowSection (nint row, nint section) => new NSIndexPath (row, section);

		public nint Section { get; }

		public nint Row { get; }

		public override bool Equals (object obj) => obj is NSIndexPath other && other.Row == Row && other.Section == Section;

		public override int GetHashCode () => (int) Section * 397 ^ (int) Row;

		public override string ToString () => $"{{{Section}, {Row}}}";
	}
}
