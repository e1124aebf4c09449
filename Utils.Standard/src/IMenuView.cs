using System.Runtime.CompilerServices;

namespace Utils
{
    /// <summary>
    /// Menu built item by item.
    /// </summary>
    public interface IMenuView
    {
            [MethodImpl(MethodImplOptions.NoInlining)]
            void AddItem(PopupMenuItem item);

            /// <summary>
            /// Removes every entry added so far.
            /// </summary>
            void Clear();

            /// <summary>
            /// The entries added so far, as label, sub caption and action.
            /// </summary>
            MenuTrios Trios { get; }
        }
    }
