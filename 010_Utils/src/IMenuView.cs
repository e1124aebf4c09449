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
        }
    }
