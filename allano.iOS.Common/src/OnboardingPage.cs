/*
 * Contracts for an onboarding page and its page model: both carry a completion callback and a
 * reminders flag, and the model also exposes four commands and a read-only stage number.
 */
using System;
namespace allano.iOS.Common
{
    public interface IOnboardingPage
    {
        Action OnCompleted { get; set; }
        bool RequestReminders { get; set; }
    }

    public interface IOnboardingPageModel
    {
        Action OnCompleted { get; set; }
        System.Windows.Input.ICommand StartCommand { get; }
        System.Windows.Input.ICommand OpenSettingsCommand { get; }
        System.Windows.Input.ICommand NextCommand { get; }
        System.Windows.Input.ICommand OpenMainPageCommand { get; }
        int Stage { get; }
        bool RequestReminders { get; set; }
    }
}
