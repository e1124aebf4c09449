/*
 * Logs each review request to analytics, under this class name with the caller's source as the
 * value, then awaits the application helper's review request; both helpers come from the
 * constructor.
 */
using System.Runtime.CompilerServices;
using Utils.Standard.Helpers;

namespace Utils.XF.Services
{
	/// <summary>
	/// Review service that keeps application and analytics helpers passed in by its creator.
	/// </summary>
	public class InAppReviewService : IInAppReviewService
	{
		IApplicationHelper _applicationHelper;
		IAnalyticsHelper _analyticsHelper;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InAppReviewService(IApplicationHelper applicationHelper, Utils.Standard.Helpers.IAnalyticsHelper analyticsHelper)
		{
			_applicationHelper = applicationHelper;
			_analyticsHelper = analyticsHelper;
		}

		public async System.Threading.Tasks.Task RequestReviewAsync(string source)
		{
			// Tracking runs before the await, so the event is recorded even if the review request
			// then fails.
			Track("RequestReview", source);
			await _applicationHelper.RequestReviewAsync();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void Track(string key, string value)
		{
			_analyticsHelper.Track(nameof(InAppReviewService), key, value);
		}
	}
}
