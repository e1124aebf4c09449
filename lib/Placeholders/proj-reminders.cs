// Placeholders of proj-reminders for types owned by other helpers (deleted at merge).
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Calendar.Standard.Repositories
{
    public interface ITaskEventRepository
    {
        Task<IEnumerable<Reminders.Standard.XF.Pages.TasksByList.TaskModel>> FetchTaskList(Reminders.Standard.Repositories.TasksByListQueryModel query);
        Task<Reminders.Standard.TaskEvent> FetchAsync(string id);
        void Save(Reminders.Standard.TaskEvent task);
        void Delete(Reminders.Standard.TaskEvent task);
    }
}
