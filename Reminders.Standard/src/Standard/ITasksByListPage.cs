/*
 * Contract for a page that asynchronously loads the tasks of the list with the given id for a
 * date.
 */
using System;
using Utils;
using LordeZo;
using Reminders.PCL;
using System.Threading.Tasks;
using Calendar;
using System.Runtime.CompilerServices;

namespace Reminders.Standard
{
    public interface ITasksByListPage
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task LoadAsync(string id, DateTime date);
    }
}
