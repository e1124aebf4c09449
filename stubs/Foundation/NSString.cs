// Stands in for Xamarin.iOS' Foundation value objects (NSString, NSNumber, NSData, NSUrl, NSError,
// NSRange, NSIndexPath) on a plain .NET host; NSObject.FromObject wraps a string.
using System;

namespace Foundation
{
	public partial class NSString : NSObject
	{
		readonly string value;

		/// <summary>
		/// A null string is accepted here, so Length and GetHashCode throw later; the Xamarin.iOS
		/// constructor throws ArgumentNullException at once.
		/// </summary>
		public NSString (string str)
		{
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
		readonly int value;

		public NSNumber (int value) { this.value = value; }

		public int Int32Value => value;
		public uint UInt32Value => (uint) value;
	}

	public enum NSDataBase64EncodingOptions : ulong
	{
		None = 0,
	}

	// Bytes read from a file (or an image's file); the project passes them on or writes them out.
	public class NSData : NSObject
	{
		readonly byte [] bytes = new byte [0];

		NSData (byte [] bytes) { this.bytes = bytes; }

		/// <summary>
		/// The caller's array is kept, not copied, so later writes to it show up; Foundation copies
		/// the bytes.
		/// </summary>
		public static NSData FromArray (byte [] bytes) => new NSData (bytes);

		// Null when the file cannot be read, as Foundation answers.
		public static NSData FromFile (string path) => System.IO.File.Exists (path) ? new NSData (System.IO.File.ReadAllBytes (path)) : null;

		public byte [] ToArray () => (byte []) bytes.Clone ();

		public string GetBase64EncodedString (NSDataBase64EncodingOptions options) => Convert.ToBase64String (bytes);
	}

	public class NSUrl : NSObject
	{
		readonly string text;

		public NSUrl (string urlString)
		{
			text = urlString;
		}

		public NSUrl (string path, bool isDir) : this (new Uri (System.IO.Path.GetFullPath (path) + (isDir && !path.EndsWith ("/") ? "/" : "")).AbsoluteUri) { }

		public static NSUrl FromFilename (string url) => new NSUrl (url, false);

		public string AbsoluteString => text;

		// The unescaped path of an absolute url; the whole text otherwise.
		public string Path => Uri.TryCreate (text, UriKind.Absolute, out var u) ? Uri.UnescapeDataString (u.AbsolutePath) : text;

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
	}

	public class NSIndexPath : NSObject
	{
		/// <summary>
		/// Row and section are dropped and the path holds nothing, unlike UIKit's, which keeps
		/// both.
		/// </summary>
		public static NSIndexPath FromRowSection (nint row, nint section) => new NSIndexPath ();
	}
}
