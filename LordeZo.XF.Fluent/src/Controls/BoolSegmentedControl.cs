/*
 * Segmented control for bool items whose captions are kept as TrueString and FalseString in the
 * inherited Captions dictionary.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using System.Runtime.CompilerServices;

namespace LordeZo.XF.Fluent.Controls {
	public class BoolSegmentedControl : GenericSegmentedControl< bool > {
		/// <summary>
		/// True = Caption for true
		/// </summary>
		public string TrueString {
			get => Captions?[ true ];
			// Builds a new dictionary instead of editing the old one, because the Captions setter
			// only reacts to a new reference. The false caption is carried over, or is null when
			// no captions exist yet.
			set {
				Captions = new Dictionary< bool, string >
				{
					{ true, value },
					{ false, Captions?[ false ] }
				};
			}
		}

		/// <summary>
		/// False = Caption for false
		/// </summary>
		public string FalseString {
			get => Captions?[ false ];
			// Mirrors TrueString: the fresh dictionary keeps the true caption and triggers
			// relabelling.
			set {
				Captions = new Dictionary< bool, string >
				{
					{ true, Captions?[ true ] },
					{ false, value }
				};
			}
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public BoolSegmentedControl() : base() { }
	}
}
