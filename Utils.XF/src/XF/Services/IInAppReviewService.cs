/*
 * Defines an asynchronous service contract for requesting a review, given a caller-supplied source
 * string.
 */
using System.Threading.Tasks;

namespace Utils.XF.Services
{
	public interface IInAppReviewService
	{
		Task RequestReviewAsync(string source);
	}
}
