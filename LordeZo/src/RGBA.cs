/*
 * Represents a colour as integer red, green and blue channels plus a float alpha, with named
 * presets, a copy-with-alpha and random colours. Each preset getter builds a new instance, so
 * changing a returned colour's channels never alters the preset. Channels and alpha are stored as
 * given, with no range check. The three-argument constructor sets alpha to 1, which is fully
 * opaque.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace LordeZo
{
	public partial class RGBA
	{
		#region Predefined styles
		static public RGBA Red
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return new RGBA(255, 0, 0); }
		}

		static public RGBA Orange
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return new RGBA(255, 126, 0); }
		}

		static public RGBA Yellow
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return new RGBA(255, 255, 0); }
		}

		static public RGBA Green
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return new RGBA(0, 255, 0); }
		}

		static public RGBA Blue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return new RGBA(0, 0, 255); }
		}

		static public RGBA Pink
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return new RGBA(255, 0, 255); }
		}

		static public RGBA Purple
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return new RGBA(138, 43, 226); }
		}

		static public RGBA Brown
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return new RGBA(139, 69, 19); }
		}

		static public RGBA Black
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return new RGBA(0, 0, 0); }
		}

		static public RGBA DarkGrey
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return new RGBA(51, 51, 51); }
		}

		static public RGBA White
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return new RGBA(255, 255, 255); }
		}

		/// <summary>
		/// Same channels as White with alpha 0; only the alpha differs.
		/// </summary>
		static public RGBA Transparent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return new RGBA(255, 255, 255, 0); }
		}
		#endregion 

  		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		int r;
  		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		int g;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		int b;
		/// <summary>
		/// Alpha value, read by both A and Alpha.
		/// </summary>
		float _a;

		/// <summary>
		/// Leaves every channel and the alpha at 0, giving transparent black, unlike the
		/// three-argument constructor, which is opaque.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RGBA()
		{
		}

		/// <summary>
		/// Alpha 1 makes the colour opaque, so new RGBA(255, 0, 0) has the same values as Red.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RGBA(int r, int g, int b) : this(r, g, b, 1)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RGBA(int r, int g, int b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			_a = a;
		}


		#region Properties
		/// <summary>
		/// The channel properties read and write the colour's values.
		/// </summary>
		public int R
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return r; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { r = value; }
		}

		public int G
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return g; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { g = value; }
		}

		public int B
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return b; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { b = value; }
		}

		public float A
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _a; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _a = value; }
		}
		#endregion

		/// <summary>
		/// The alpha under its long name, 0 to 1.
		/// </summary>
		public float Alpha => _a;

		/// <summary>
		/// The same colour with another alpha.
		/// </summary>
		public RGBA WithAlpha(float a)
		{
			// Returns a new instance and leaves this one unchanged. Red.WithAlpha(0.5f), for
			// example, gives 255, 0, 0 at half alpha.
			return new RGBA(r, g, b, a);
		}

		/// <summary>
		/// A single generator shared by all callers. System.Random instance methods are not
		/// thread-safe, which is why RandomColor locks on it.
		/// </summary>
		static readonly System.Random _random = new System.Random();

		/// <summary>
		/// An opaque colour with random channels.
		/// </summary>
		public static RGBA RandomColor()
		{
			// Next(256) yields 0 to 255 inclusive, so each channel stays in byte range, and the
			// three-argument constructor makes the result opaque.
			lock (_random)
				return new RGBA(_random.Next(256), _random.Next(256), _random.Next(256));
		}
	}
}
