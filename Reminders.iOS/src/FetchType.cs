/*
 * Names three kinds of reminder fetch: complete, due or all.
 */
namespace Reminders.iOS
{
  public enum FetchType
  {
    Complete,
    Due,
    All,
  }
}
