using System;
using System.Runtime.CompilerServices;
using UIKit;

namespace Utils
{
	/// <summary>
	/// A page of a PagingView: its key (NewPage / NewIndex), its place in key order (Index) and its view.
	/// </summary>
	public class PageEventArgs : EventArgs
	{
		public int NewPage { get; set; }
		public int Index { get; set; }
		public int NewIndex { get; set; }
		public UIView Page { get; set; }
	}

	public partial class PagingView
	{
		/// <summary>
		/// Runs on each layout while the user scrolls.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void UpdateFrames()
		{
			Scrolling?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Runs when a scroll has come to rest on a page.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void DoScrollEnded()
		{
			PageChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
