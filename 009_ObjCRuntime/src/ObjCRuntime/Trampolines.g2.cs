using System;
using System.Runtime.CompilerServices;

namespace ObjCRuntime
{
	static partial class Trampolines {
		internal unsafe sealed class NIDActionArity1V0 : TrampolineBlockBase {
			
			public unsafe NIDActionArity1V0 (BlockLiteral *block) : base (block)
			{
			}

			/// <summary>
			/// Invoke has an empty body, so a block wrapped by this class never reaches its
			/// callback from this method.
			/// </summary>
			[MethodImpl (MethodImplOptions.NoInlining)]
			void Invoke(Foundation.NSArray<Binding.WidgetInfoProxy> obj)
			{
			}
		}
	}
}
namespace Binding {
	[global::Foundation.Register("WidgetCenterProxy", true)]
	public sealed class WidgetCenterProxy : global::Foundation.NSObject {
		
		/// <summary>
		/// The completion receives an array of WidgetInfoProxy; the method body is empty, so as
		/// shown the completion is never called.
		/// </summary>
		[global::Foundation.Export("getCurrentConfigurationsWithCompletion:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public void GetCurrentConfigurationsWithCompletion(System.Action<global::Foundation.NSArray<global::Binding.WidgetInfoProxy>> completion)
		{
		}

		[global::Foundation.Export("reloadAllTimeLines")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public void ReloadAllTimeLines()
		{
		}

		/// <summary>
		/// The string in ofKind picks which widget kind to refresh, while ReloadAllTimeLines takes
		/// no kind and covers every widget.
		/// </summary>
		[global::Foundation.Export("reloadTimeLinesOfKind:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public void ReloadTimeLinesOfKind(string ofKind)
		{
		}
	} /* class WidgetCenterProxy */
}
namespace Binding {
	
	[global::Foundation.Register("WidgetInfoProxy", true)]
	public sealed class WidgetInfoProxy : global::Foundation.NSObject {
		
		public global::Intents.INIntent Configuration {
			// With Strong semantics the native side keeps its own reference to the intent.
			[global::Foundation.Export("setConfiguration:", global::ObjCRuntime.ArgumentSemantic.Strong)]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}

		public nint Family {
			// Family is a native integer, so its width follows the platform's pointer size.
			[global::Foundation.Export("setFamily:")]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}

		public string Kind {
			[global::Foundation.Export("setKind:")]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}
	} /* class WidgetInfoProxy */
}
