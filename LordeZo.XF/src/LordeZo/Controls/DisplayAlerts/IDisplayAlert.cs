/*
 * Async alert contract: one form awaits dismissal, the other yields a bool.
 */
using System.Threading.Tasks;

namespace LordeZo.Controls.DisplayAlerts
{
	public interface IDisplayAlert
	{
		Task Alert (string title, string message, string cancel);
		Task<bool> Alert (string title, string message, string accept, string cancel); 
	}
}
